/*
 * The main menu screen. Start keeps the screen awake, wires five buttons that open the about,
 * duihuan, help and setting pages or start the game, and runs account steps. Those steps are
 * moneyAdd when it is not a first play, then setCurRank, and firstReg when ranK is empty. Update
 * mutes the camera audio when audio is off, requests the menu music every frame and handles the
 * Escape key. Exit is overridden to do nothing.
 */
using UnityEngine;
public class loginUI : UIBase
{
	public UIButton guanyuBtn;
	public UIButton helpBtn;
	public UIButton szBtn;
	public UIButton startBtn;
	public UIButton dhBtn;
	private ExitUI exitUI;
	private GameObject cameraGO;
	private AudioSource audio;
	private void Start()
	{
		// -1 is Unity's SleepTimeout.NeverSleep.
		Screen.sleepTimeout = -1;
		UIEventListener.Get(this.guanyuBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.guanyuDown);
		// dhBtn opens the duihuan page through a handler named AboutBtnDown, while guanyuBtn opens
		// the about page.
		UIEventListener.Get(this.dhBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.AboutBtnDown);
		UIEventListener.Get(this.helpBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.HelpBtnDown);
		UIEventListener.Get(this.szBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.SettingBtnDown);
		UIEventListener.Get(this.startBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.startDown);
		this.Refresh(null);
		// fromBack is cleared on entering the menu; startDown sets it again before going to the
		// car port.
		GameFacadeManager.fromBack = false;
		if (!GameFacadeManager.Instance.isFirstPlay)
		{
			GameFacadeManager.Instance.moneyAdd();
		}
		GameFacadeManager.Instance.setCurRank();
		// firstReg runs only when ranK is still empty after setCurRank.
		if (GameFacadeManager.Instance.ranK == string.Empty)
		{
			GameFacadeManager.Instance.firstReg();
		}
	}
	public override void Exit()
	{
	}
	public override void Refresh(object refreshData)
	{
		// This does not call the base version; it recentres the panel, marks it open and shows the
		// setting button.
		base.transform.localPosition = Vector3.zero;
		this.isOpen = true;
		this.szBtn.gameObject.SetActive(true);
	}
	private void Update()
	{
		// The camera is searched by name until found, then reused; its audio is muted once
		// IsCloseAudio is set.
		if (this.cameraGO == null)
		{
			this.cameraGO = GameObject.Find("Camera");
		}
		if (this.cameraGO != null)
		{
			if (this.audio == null)
			{
				this.audio = this.cameraGO.GetComponent<AudioSource>();
			}
			if (this.audio != null && this.audio.enabled && GameFacadeManager.Instance.IsCloseAudio)
			{
				this.audio.enabled = false;
			}
		}
		if (SoundController.instance != null)
		{
			// Requested every frame while the menu runs, once SoundController.instance exists.
			SoundController.instance.PlayBgmSound("zhujiemian", true);
		}
		// Back key first closes an open popup and unpauses; otherwise, if no exit dialog
		// is open, it opens the exit dialog.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (GameFacadeManager.Instance.popbase != null && GameFacadeManager.Instance.popbase.isOpen)
			{
				GameFacadeManager.Instance.popbase.Exit();
				// popbase is cleared so the next Escape falls through to the quit dialog.
				GameFacadeManager.Instance.popbase = null;
				if (Time.timeScale == 0f)
				{
					Time.timeScale = 1f;
				}
			}
			else if (this.exitUI == null || (this.exitUI != null && !this.exitUI.isOpen))
			{
				// The exitUI reference is kept so a second Escape does not open another quit page
				// while one is open.
				this.exitUI = UIManager.GetInstance().openUI(PageType.quit) as ExitUI;
			}
		}
	}
	private void resetDown(GameObject go)
	{
		ConfigManager.GetInstance().resetAll();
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
		// On first entry (firstEnterGame is 0) each item count is assigned 5 before firstEnterGame
		// runs; later entries go to the car port with fromBack set.
		if (ConfigManager.GetInstance().firstEnterGame == 0)
		{
			ConfigManager.GetInstance().currItem1 = 5;
			ConfigManager.GetInstance().currItem2 = 5;
			ConfigManager.GetInstance().currItem3 = 5;
			GameFacadeManager.Instance.firstEnterGame();
		}
		else
		{
			GameFacadeManager.fromBack = true;
			GameFacadeManager.Instance.nextPage(GameState.CarPort);
		}
	}
}
