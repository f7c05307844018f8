/*
 * setLab opens the tip through Refresh if it is closed, then sets its text; setPos tweens from a
 * position to 10 units left.
 */
using UnityEngine;
public class Tip1UI : TipBase
{
	public UILabel tipLab;
	public TweenPosition posTween;
	public void setLab(string lab)
	{
		if (!base.isOpen)
		{
			this.Refresh(null);
		}
		this.tipLab.text = lab;
	}
	public override void close()
	{
		base.close();
	}
	public void setPos(Vector3 pos)
	{
		this.posTween.from = pos;
		this.posTween.to = new Vector3(pos.x - 10f, pos.y, pos.z);
		this.posTween.enabled = true;
	}
}
