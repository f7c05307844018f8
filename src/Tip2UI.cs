/*
 * Queues reward notices and shows them one per second. pushInfo pushes entries onto a stack and
 * startPop runs the popValue coroutine. popValue pops each entry, fills the value label, name and
 * sprite, writes the value to a ConfigManager field for types 1 to 5, and replays the position and
 * alpha tweens. Once the stack is empty it calls Exit. Because it is a stack, the last entry
 * pushed is shown first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Tip2UI : UIBase
{
	/// <summary>
	/// type -1 marks a text-only entry and 1 to 5 pick a reward kind; value is the amount and txt
	/// is shown only for -1.
	/// </summary>
	public class TIp2Info
	{
		public int type;
		public int value;
		public string txt;
	}
	public TweenPosition posT;
	public TweenAlpha alphaT;
	public UILabel vL;
	public UILabel nameL;
	public UISprite sp;
	public Stack<Tip2UI.TIp2Info> tipStack = new Stack<Tip2UI.TIp2Info>();
	public void pushInfo(int type, int value, string txt = "")
	{
		Tip2UI.TIp2Info item = new Tip2UI.TIp2Info
		{
			type = type,
			value = value,
			txt = txt
		};
		this.tipStack.Push(item);
	}
	public void startPop()
	{
		base.StartCoroutine("popValue");
	}
	private IEnumerator popValue()
	{
		while (this.tipStack.Count > 0)
		{
			Tip2UI.TIp2Info tip = this.tipStack.Pop();
			// For example pushInfo(-1, 0, "x") shows x with an empty value label and hides the
			// sprite.
			if (tip.type == -1)
			{
				this.vL.text = string.Empty;
				this.nameL.text = tip.txt;
				this.sp.gameObject.SetActive(false);
			}
			else
			{
				this.vL.text = "+" + tip.value.ToString();
				this.sp.gameObject.SetActive(true);
				// A type outside -1 and 1 to 5 shows +value but keeps the previous name and sprite
				// and writes nothing to ConfigManager.
				if (tip.type == 1)
				{
					this.nameL.text = "金币";
					this.sp.spriteName = "jinbi";
					// The shown reward value is added to the config count.
					ConfigManager.GetInstance().belongs = tip.value;
				}
				else if (tip.type == 2)
				{
					this.nameL.text = "钻石";
					this.sp.spriteName = "zuanshi";
					ConfigManager.GetInstance().diamond = tip.value;
				}
				else if (tip.type == 3)
				{
					this.nameL.text = "冲刺";
					this.sp.spriteName = "jiasu";
					ConfigManager.GetInstance().currItem1 = tip.value;
				}
				else if (tip.type == 4)
				{
					this.nameL.text = "护盾";
					this.sp.spriteName = "wudi";
					ConfigManager.GetInstance().currItem2 = tip.value;
				}
				else if (tip.type == 5)
				{
					this.nameL.text = "闪电";
					this.sp.spriteName = "daodan";
					ConfigManager.GetInstance().currItem3 = tip.value;
				}
			}
			// Both tweens restart from the beginning for every entry, so each notice plays its own
			// animation.
			this.posT.ResetToBeginning();
			this.posT.enabled = true;
			this.alphaT.ResetToBeginning();
			this.alphaT.enabled = true;
			yield return new WaitForSeconds(1f);
		}
		// After the last entry it waits one frame, then exits the UI.
		yield return 0;
		this.Exit();
		this.StopCoroutine("popValue");
		yield break;
	}
	private void Start()
	{
	}
	public override void Exit()
	{
		base.OnExit();
	}
	private void Update()
	{
	}
}
