/*
 * A guide popup whose three labels are set through setT; pressing closeBtn calls Exit through the
 * handler registered in Start.
 */
using UnityEngine;
public class Yindao : PopBase
{
	public UIButton closeBtn;
	public UILabel yindaoL;
	public UILabel c1L;
	public UILabel c2L;
	private void Start()
	{
		UIEventListener.Get(this.closeBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.closeDown);
	}
	public void closeDown(GameObject go)
	{
		this.Exit();
	}
	public void setT(string a1, string a2, string a3)
	{
		this.yindaoL.text = a1;
		this.c1L.text = a2;
		this.c2L.text = a3;
	}
}
