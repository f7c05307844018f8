using UnityEngine;
/// <summary>
/// Login menu; wires buttons, grants money on returning plays and registers a rank on first use.
/// </summary>
public class loginUI : UIBase
{
	public UIButton guanyuBtn;
	public UIButton helpBtn;
	public UIButton szBtn;
	public UIButton startBtn;
	public UIButton dhBtn;
	private ExitUI exitUI;
	private GameObject gg;
	private AudioSource audio;
	private void Start()
	{
		// Minus one keeps the screen from sleeping while the game runs.
		Screen.sleepTimeout = -1;
		UIEventListener.Get(this.guanyuBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.guanyuDown);
		UIEventListener.Get(this.dhBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.AboutBtnDown);
		UIEventListener.Get(this.helpBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.HelpBtnDown);
		UIEventListener.Get(this.szBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.SettingBtnDown);
		UIEventListener.Get(this.startBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.startDown);
		this.Refresh(null);
		GameFacadeManager.fromBack = false;
		// Money is added only when this is not the first play.
		if (!GameFacadeManager.mod.isFirstPlay)
		{
			GameFacadeManager.mod.moneyAdd();
		}
		GameFacadeManager.mod.setCurRank();
		// An empty rank string triggers first registration.
		if (GameFacadeManager.mod.ranK == string.Empty)
		{
			GameFacadeManager.mod.firstReg();
		}
	}
	/// <summary>
	/// Empty override keeps the login menu from being closed through Exit.
	/// </summary>
	public override void Exit()
	{
	}
	public override void Refresh(object refreshData)
	{
		base.transform.localPosition = Vector3.zero;
		this.isOpen = true;
		this.szBtn.gameObject.SetActive(true);
	}
	private void Update()
	{
		// The camera is searched by name until found, then reused; its audio is muted once
		// closeCameraSound is set.
		if (this.gg == null)
		{
			this.gg = GameObject.Find("Camera");
		}
		if (this.gg != null)
		{
			if (this.audio == null)
			{
				this.audio = this.gg.GetComponent<AudioSource>();
			}
			if (this.audio != null && this.audio.enabled && GameFacadeManager.mod.closeCameraSound)
			{
				this.audio.enabled = false;
			}
		}
		if (SoundController.instance != null)
		{
			// Called every frame; the sound controller is expected to ignore repeat requests for
			// the same track.
			SoundController.instance.PlayBgmSound("zhujiemian", true);
		}
		// Back key first closes an open car description and unpauses; otherwise, if no exit dialog
		// is open, it calls the native exit.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (GameFacadeManager.mod.uiCarMail != null)
			{
				GameFacadeManager.mod.uiCarMail.resetColor();
			}
			if (GameFacadeManager.mod.carDescUI != null && GameFacadeManager.mod.carDescUI.isOpen)
			{
				GameFacadeManager.mod.carDescUI.Exit();
				GameFacadeManager.mod.carDescUI = null;
				if (Time.timeScale == 0f)
				{
					Time.timeScale = 1f;
				}
			}
			else if (this.exitUI == null || (this.exitUI != null && !this.exitUI.isOpen))
			{
				SoundController.callAndroid("SoundController", "fun_exit");
			}
		}
	}
	private void resetDown(GameObject go)
	{
		ConfigManager.GetInstance().ResetAll();
	}
	private void guanyuDown(GameObject go)
	{
		UIManager.GetInstance().openUI(PageType.about);
	}
	private void AboutBtnDown(GameObject go)
	{
		UIManager.GetInstance().openUI(PageType.duihuan);
	}
	private void HelpBtnDown(GameObject go)
	{
		UIManager.GetInstance().openUI(PageType.help);
	}
	private void SettingBtnDown(GameObject go)
	{
		UIManager.GetInstance().openUI(PageType.setting);
	}
	private void startDown(GameObject go)
	{
		// First launch grants five of each boost and takes the first-entry path instead of the car
		// port.
		if (ConfigManager.GetInstance().firstEnterGame == 0)
		{
			ConfigManager.GetInstance().jiasuNum = 5;
			ConfigManager.GetInstance().wudiNum = 5;
			ConfigManager.GetInstance().daodanNum = 5;
			GameFacadeManager.mod.firstEnterGame();
		}
		else
		{
			GameFacadeManager.fromBack = true;
			GameFacadeManager.mod.enterState(GameState.CarPort);
		}
	}
}
