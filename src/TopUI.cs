/*
 * Top navigation bar for the menu pages. The chengjiu, choujiang and shop buttons each highlight
 * their sprite through chanceSp, ask GameFacadeManager for the next page state and record the
 * pressed button in daojuBtn; back goes to the last page. Refresh updates the star and coin labels
 * and hides all highlights. The InMatch methods switch the shop area between match and shop modes.
 */
using UnityEngine;

public class TopUI : UIBase
{
	public UISprite chengjiuSP;

	public UISprite choujiangSp;

	public UISprite shopSp;

	private UISprite lastSp;

	private UISprite currSp;

	public UIButton chengjiuBtn;

	public UIButton choujiangBtn;

	public UIButton shangchengBtn;

	public UIButton backBtn;

	public UIButton scBtn;

	public UILabel jinbiL;

	public UILabel shopL;

	public UILabel starL;

	public GameObject pane;

	public GameObject btnobj;

	private ExitUI exitUI;

	public UISprite redSp;

	public TopUI()
	{
	}

	private void Start()
	{
		UIEventListener.Get(this.chengjiuBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.chengjiuDown);
		UIEventListener.Get(this.choujiangBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.choujiangDown);
		UIEventListener.Get(this.shangchengBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.shangchengDown);
		// scBtn and shangchengBtn both open the shop.
		UIEventListener.Get(this.scBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.shangchengDown);
		UIEventListener.Get(this.backBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.backDown);
		this.Refresh(null);
	}

	public void backDown(GameObject go)
	{
		GameFacadeManager.Instance.lastPage();
	}

	/// <summary>
	/// Only one highlight is kept: the previously shown sprite is hidden before s is shown, and s
	/// becomes the one hidden next time.
	/// </summary>
	private void chanceSp(UISprite s)
	{
		if (this.lastSp != null)
		{
			this.lastSp.gameObject.SetActive(false);
		}
		this.currSp = s;
		this.currSp.gameObject.SetActive(true);
		this.lastSp = this.currSp;
	}

	public void choujiangDown(GameObject go)
	{
		this.chanceSp(this.choujiangSp);
		GameFacadeManager.Instance.nextPage(GameState.treasureUI);
		GameFacadeManager.Instance.daojuBtn = this.choujiangBtn;
	}

	public void chengjiuDown(GameObject go)
	{
		this.chanceSp(this.chengjiuSP);
		GameFacadeManager.Instance.nextPage(GameState.chengjiu);
		GameFacadeManager.Instance.daojuBtn = this.chengjiuBtn;
	}

	public void closeInMatch()
	{
		this.btnobj.SetActive(false);
		// Sets both isEnabled and the component's enabled flag, as forbiddenBtn does for every
		// button.
		this.scBtn.isEnabled = false;
		this.scBtn.enabled = false;
		this.shopSp.gameObject.SetActive(true);
		this.shopL.text = "推图赛";
	}

	public void closeNoAddPane()
	{
	}

	public void closePane()
	{
	}

	public void closeeAllObj()
	{
		this.chengjiuSP.gameObject.SetActive(false);
		this.choujiangSp.gameObject.SetActive(false);
		this.shopSp.gameObject.SetActive(false);
	}

	public void forbiddenBtn(bool isF)
	{
		// Passing true enables all five buttons and passing false disables them.
		this.chengjiuBtn.isEnabled = isF;
		this.choujiangBtn.isEnabled = isF;
		this.shangchengBtn.isEnabled = isF;
		this.scBtn.isEnabled = isF;
		this.backBtn.isEnabled = isF;
		this.chengjiuBtn.enabled = isF;
		this.choujiangBtn.enabled = isF;
		this.shangchengBtn.enabled = isF;
		this.scBtn.enabled = isF;
		this.backBtn.enabled = isF;
	}

	public void openInMatch()
	{
		this.btnobj.SetActive(true);
		this.scBtn.isEnabled = true;
		this.scBtn.enabled = true;
		this.shopSp.gameObject.SetActive(false);
		this.shopL.text = "商城";
	}

	public void openNoAddPane()
	{
	}

	public void openPane()
	{
	}

	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		this.starL.text = ConfigManager.GetInstance().starCount.ToString();
		this.jinbiL.text = ConfigManager.GetInstance().belongs.ToString();
		// Hides the highlights without clearing lastSp, so the next chanceSp hides a sprite that
		// is already hidden.
		this.closeeAllObj();
	}

	public void resetSp()
	{
		// Hides the current highlight but keeps currSp and lastSp set.
		if (this.currSp != null)
		{
			this.currSp.gameObject.SetActive(false);
		}
	}

	public void shangchengDown(GameObject go)
	{
		this.chanceSp(this.shopSp);
		GameFacadeManager.Instance.nextPage(GameState.scUI);
		GameFacadeManager.Instance.daojuBtn = this.shangchengBtn;
	}
}
