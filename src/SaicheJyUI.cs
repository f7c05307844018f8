/*
 * Continue-or-lose popup during a match. Paying money through costGold calls matchContinue(true),
 * which adds t seconds to the current match controller according to its type, restarts the
 * background music and exits. Declining, or matchContinue(false), exits and opens the fail page.
 * When payment fails, the goumaidef page opens with this popup as its father UI and the same
 * amount.
 */
using UnityEngine;

public class SaicheJyUI : PopBase
{
	public UIButton closebtn;

	public UIButton jixuBtn;

	public UILabel timeL;

	public UILabel btnL;

	private int t;

	private int money;

	private string[] arr;

	public SaicheJyUI()
	{
	}

	private void Start()
	{
		UIEventListener.Get(this.closebtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.closeDown);
		UIEventListener.Get(this.jixuBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.jixuDown);
	}

	private void closeDown(GameObject go)
	{
		this.Exit();
		UIManager.GetInstance().openUI(PageType.fail);
	}

	public override void exitAfter()
	{
		UIManager.GetInstance().openUI(PageType.fail);
	}

	/// <summary>
	/// Both closing and continuing go through this override, which restores timeScale to 1 after
	/// the base exit.
	/// </summary>
	public override void Exit()
	{
		base.Exit();
		Time.timeScale = 1f;
	}

	private void jixuDown(GameObject go)
	{
		if (GameFacadeManager.Instance.costGold(this.money, 0, false, true))
		{
			this.matchContinue(true);
		}
		else
		{
			// Clears isOpen without calling Exit, so timeScale is not restored on this path.
			base.isOpen = false;
			GoumaiDefUI goumaiDefUI = UIManager.GetInstance().openUI(PageType.goumaidef) as GoumaiDefUI;
			goumaiDefUI.setFatherUI(this);
			goumaiDefUI.setText(this.money, 0, null, null);
		}
	}

	public override void matchContinue(bool isContinue)
	{
		if (!isContinue)
		{
			this.Exit();
			UIManager.GetInstance().openUI(PageType.fail);
		}
		else
		{
			if (MatchControllderBase.currentMatchController is TimeMatchController)
			{
				// PaokuMatchManager is tested inside the TimeMatchController branch. In that case
				// the code fires SpeedUp, Shield and Thunder before adding the time.
				if (!(MatchControllderBase.currentMatchController is PaokuMatchManager))
				{
					(MatchControllderBase.currentMatchController as TimeMatchController).addTime(this.t);
				}
				else
				{
					MatchInfo.PerformSkill(SkillType.SpeedUp);
					MatchInfo.PerformSkill(SkillType.Shield);
					MatchInfo.PerformSkill(SkillType.Thunder);
					(MatchControllderBase.currentMatchController as PaokuMatchManager).addTime(this.t);
				}
			}
			else if (MatchControllderBase.currentMatchController is KillMatchController)
			{
				(MatchControllderBase.currentMatchController as KillMatchController).addTime(this.t);
			}
			else if (MatchControllderBase.currentMatchController is AddTimeMatchController)
			{
				(MatchControllderBase.currentMatchController as AddTimeMatchController).addTime(this.t);
			}
			SoundController.instance.audioBgm.Play();
			this.Exit();
		}
	}

	public override void Refresh(object refreshData)
	{
	}
}
