/*
 * Timed tip base. Refresh marks it open and replays tipScale from the start if one is set; close
 * exits it two seconds later.
 */
using UnityEngine;

public class TipBase : UIBase
{
	public TweenScale tipScale;

	public TipBase()
	{
	}

	private void guanbi()
	{
		this.Exit();
		this.isOpen = false;
	}

	public virtual void close()
	{
		// guanbi is invoked by name, so it must keep that name.
		base.Invoke("guanbi", 2f);
	}

	public virtual void Exit()
	{
		this.isOpen = false;
		this.OnExit();
	}

	public override void Refresh(object refreshData)
	{
		this.isOpen = true;
		this.OnRefresh();
		if (this.tipScale != null)
		{
			this.tipScale.enabled = true;
			this.tipScale.ResetToBeginning();
		}
	}
}
