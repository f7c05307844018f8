/*
 * Registers arrowDown as the click handler of arrowBtn in Start; arrowDown has an empty body.
 */
using UnityEngine;
public class ArrowBtn : UIBase
{
	public GameObject arrowBtn;
	private void Start()
	{
		UIEventListener.Get(this.arrowBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.arrowDown);
	}
	private void Update()
	{
	}
	public void arrowDown(GameObject go)
	{
	}
}
