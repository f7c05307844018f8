/*
 * Popup whose Start wires btn1 to b1Down, which exits it, and then refreshes once.
 */
using UnityEngine;

public class StrongUI : PopBase
{
	public UIButton btn1;

	public UIButton btn2;

	public StrongUI()
	{
	}

	public void b1Down(GameObject go)
	{
		base.Exit();
	}

	private void Start()
	{
		UIEventListener.Get(this.btn1.gameObject).onClick = new UIEventListener.VoidDelegate(this.b1Down);
		this.Refresh(null);
	}

	private void Update()
	{
	}
}
