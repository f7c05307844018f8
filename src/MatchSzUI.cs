/*
 * In-match pause and settings popup. Refresh freezes the game by setting Time.timeScale to 0 and
 * stopping the race camera, syncs the music and sound toggles with flags stored on
 * GameFacadeManager, and runs achievement checks; Exit clears the pause flags and resumes the
 * camera. The buttons reset the task, restart the match or leave for the car port, and the two
 * toggles write their state back to GameFacadeManager, so it persists after the popup closes.
 */
using UnityEngine;

public class MatchSzUI : PopBase{
	public UIButton startBtn;
	public UIButton cBtn;
	public UIButton fqBtn;
	public UIButton musicBtn;
	public UIButton yinxiaoBtn;
	public GameObject musicSp;
	public GameObject yinxiaoSp;
	private bool gameAudioBool = true;
	private bool gameYinxiaoBool = true;
	private NewMatchUI matchUI = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
	
	/// <summary>
	/// musicSp is shown while music is off. Turning music on restarts audioBgm; turning it off only
	/// records the flag and shows musicSp.
	/// </summary>
	public bool GameAudioBool
	{
		get{return gameAudioBool;}
		set
		{
			if(gameAudioBool == value)return;
			gameAudioBool = value;
			if(gameAudioBool)
			{
				GameFacadeManager.Instance.IsCloseAudio=false;
				musicSp.SetActive(false);
				SoundController.instance.audioBgm.Play();
			}
			else 
			{
				GameFacadeManager.Instance.IsCloseAudio=true;
				musicSp.SetActive(true);
			}
		}
	}
	public bool GameYinxiaoBool
	{
		get{return gameYinxiaoBool;}
		set
		{
			if(gameYinxiaoBool == value)return;
			gameYinxiaoBool = value;
			// Sound effects are switched by enabling or disabling the AudioSource on the object
			// named Camera; if that object or source is missing, only the flag and the yinxiaoSp
			// marker change.
			GameObject cameraObj = GameObject.Find("Camera");
			
			if(gameYinxiaoBool)
			{
				GameFacadeManager.Instance.IsCloseYinxiao=false;
				yinxiaoSp.SetActive(false);
				if(cameraObj!=null)
				{
					AudioSource cameraAudio = cameraObj.GetComponent<AudioSource>();
					if(cameraAudio!=null)
					{
						cameraAudio.enabled = true;
					}
					yinxiaoSp.SetActive(false);
				}
			}
			else 
			{
				GameFacadeManager.Instance.IsCloseYinxiao=true;
                yinxiaoSp.SetActive(true);
				
				
				if(cameraObj!=null)
				{
					AudioSource cameraAudio = cameraObj.GetComponent<AudioSource>();
					if(cameraAudio!=null)
					{
						cameraAudio.enabled = false;
					}
				}
			}
		}
	}

	// Use this for initialization
	void Start () {			
		UIEventListener.Get( startBtn.gameObject ).onClick = startDown;
		UIEventListener.Get( cBtn.gameObject ).onClick = cDown;
		UIEventListener.Get( fqBtn.gameObject ).onClick = fqDown;
		UIEventListener.Get( musicBtn.gameObject ).onClick = musicDown;
		UIEventListener.Get( yinxiaoBtn.gameObject ).onClick = yinxiaoDown;
		
		// In this mode the start button is hidden and the other two buttons are moved to fixed
		// local positions.
		if(GameFacadeManager.isJingjishichang)
		{
			startBtn.gameObject.SetActive(false);
		}
		if(GameFacadeManager.isJingjishichang)
		{
			cBtn.transform.localPosition = new Vector3(cBtn.transform.localPosition.x,63.85f,cBtn.transform.localPosition.z);
			fqBtn.transform.localPosition = new Vector3(-22.27f,-23.5f,fqBtn.transform.localPosition.z);
		}
		SoundController.instance.PlayEffectLoopSoundStatus(2,0,0);
	}
	
	public void yinxiaoDown(GameObject go)
	{
		GameYinxiaoBool = !GameYinxiaoBool;
	}
	public void musicDown(GameObject go)
	{
		GameAudioBool = !GameAudioBool;
	}
	
	
	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		Time.timeScale = 0;
		CarCamera.Instance.gameRun = false;
		// The setters return early on an unchanged value, so these lines only change the markers
		// and audio when the stored flag differs from the popup's current state.
		GameAudioBool = !GameFacadeManager.Instance.IsCloseAudio;
		GameYinxiaoBool = !GameFacadeManager.Instance.IsCloseYinxiao;
		
		transform.localPosition = Vector3.zero;
		
		ConfigManager config = ConfigManager.GetInstance();
		// Each counter goes to the achievement check with 2 for the history totals and 1 for the
		// daily totals, as the field names pair them.
		config.isChengjiuConditionFinish(2,33,ConfigManager.GetInstance().finishXiaohaoDaojuHistoryNum);
		config.isChengjiuConditionFinish(1,33,ConfigManager.GetInstance().finishXiaohaoDaojuDayNum);
		config.isChengjiuConditionFinish(2,29,ConfigManager.GetInstance().finishSpeedBoardHistoryNum);
		config.isChengjiuConditionFinish(1,29,ConfigManager.GetInstance().finishSpeedBoardDayNum);
		config.isChengjiuConditionFinish(2,9,ConfigManager.GetInstance().finishTreasureHistoryNum);
	}
	public void startDown(GameObject go)
	{
		GameFacadeManager.Instance.IsTaskSecond = true;
		TaskManager.Instance.reset();
		Exit();
		UIManager.GetInstance().openUI(PageType.zhanting);
		MatchControllderBase.currentMatchController.myCar.currentSpeed=0;
	}
	public void cDown(GameObject go)
	{
		Exit();
		// Exit runs first, so the pause flags and camera are restored before the match returns to
		// the pre-match state with InitView cleared.
		MatchControllderBase.currentMatchController.myCar.currentSpeed = 0;
		MatchControllderBase.currentMatchController.InitView = false;
		MatchControllderBase.currentMatchController.ChangeState(MatchState.MATCH_STATE_PREMATCH);
	}
	public override void Exit()
	{
		UIManager.GetInstance().maskUI.gameObject.SetActive(false);
		isOpen = false;
		MatchManager.gamePause = false;
		CarCamera.Instance.gameRun = true;
		OnExit();

	}
	//退出
	public void fqDown(GameObject go)
	{
		TaskManager.Instance.quitGuide();
        MatchManager.gamePause = false;
		GameFacadeManager.Instance.nextPage(GameState.CarPort);
		GameFacadeManager.Instance.IsStartTask = false;
        GameFacadeManager.Instance.IsTaskSecond = true;
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
