using UnityEngine;

/// <summary>
/// One car slot in RoleMainUI.itemArr (index = car id): the lock sprite shows while the car is not
/// owned.
/// </summary>
public class CartPortItem : MonoBehaviour
{
	public GameObject lockSp;

	//未拥有
	public void toLock()
	{
		this.lockSp.SetActive(true);
	}

	//已拥有
	public void unlock()
	{
		this.lockSp.SetActive(false);
	}
}
