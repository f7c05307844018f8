/*
 * A paid-retry popup shown after a PvP loss. Refresh prices the retry from the level field of the
 * player's car config. The retry button spends that amount through costGold, then switches to the
 * backChuji state and sets isPvPFuChou. Closing instead exits and opens the pvpfail page.
 */
using UnityEngine;

public class ReverseUI : PopBase
{
	public UIButton closeBtn;

	public UIButton fucouBtn;

	public UILabel priceL;

	private int price;

	public ReverseUI()
	{
	}

	private void Start()
	{
		this.Refresh(null);
		UIEventListener.Get(this.closeBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.closeDown);
		UIEventListener.Get(this.fucouBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.fuchouDown);
	}

	private void closeDown(GameObject go)
	{
		base.Exit();
		UIManager.GetInstance().openUI(PageType.pvpfail);
	}

	private void closeL()
	{
	}

	private void fuchouDown(GameObject go)
	{
		if (!GameFacadeManager.Instance.costGold(this.price, 0, true, true))
		{
			GameFacadeManager.Instance.openTipTxt("钻石不足");
		}
		else
		{
			GameFacadeManager.Instance.nextPage(GameState.backChuji);
			Time.timeScale = 1f;
			GameFacadeManager.Instance.isPvPFuChou = true;
			base.Exit();
		}
	}

	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		// Price tiers by car level: youxidating_c 3000, youxidating_b 6000, youxidating_a 10000,
		// youxidating_s 16000. Any other level keeps the earlier price, which starts at 0.
		CarConfig cfg = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)MatchManager.playerCarID);
		if (cfg.level == "youxidating_c")
		{
			this.price = 3000;
		}
		else if (cfg.level == "youxidating_b")
		{
			this.price = 6000;
		}
		else if (cfg.level == "youxidating_a")
		{
			this.price = 10000;
		}
		else if (cfg.level == "youxidating_s")
		{
			this.price = 16000;
		}
		this.priceL.text = this.price.ToString();
	}

	private void Update()
	{
	}
}
