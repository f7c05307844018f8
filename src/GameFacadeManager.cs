/*
 * Acts as the single hub for a racing game's front end. It keeps a stack of GameState values in
 * listGameState. nextPage, lastPage, getGameState and the scene-loading coroutines push onto or
 * trim that stack, closing the page for the old nowState through closeState and opening the one
 * for the new nowState through chanceState. Other scripts reach it through the static Instance set
 * in Awake. It also saves the audio switches in PlayerPrefs and runs form-POST coroutines against
 * a web API for nickname, sign-in, month-card, special-offer and redeem-code actions, writing the
 * replies into public fields and UI pages. It charges gold, diamonds and stamina through
 * ConfigManager.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using LitJson;

public class GameFacadeManager : MonoBehaviour
{
	public const int UID = 1;

	//车子长宽高 把车子封装进场景总的长宽高
	public const float WDITH = 2.5f;
	public const float HEIGHT = 1.0f;
	public const float DEPTH = 1.5f;

	//车子单位大小 5米
	public const float UNITLENGTH = 5.0f;

	public const float RATIO_1 = 1.6f;
	public const float RATIO_2 = 1.4f;
	public const float RATIO_3 = 1.6f;
	public const float RATIO_4 = 1.1f;

	//临时屏蔽
	public int tempscense;
	/// <summary>
	/// When true, backEscape ignores the Escape key entirely; Awake resets it to false.
	/// </summary>
	public bool canTouchEvent = false;
	public static int PvpTime = 6;

	public int carID = 0;//玩家车子ID
	private bool isCloseAudio;
	private bool isCloseYinxiao;
	public PopBase popbase;
	public UIButton daojuBtn;

	//move
	public static bool istouchGame = false;

	//版本号
	public static bool ISNSY = true;
	//HTTP要用
	public static GameFacadeManager Instance { get { return _instance; } }
	/// <summary>
	/// Backing field for Instance. Awake fills it only while it is still null, so the first
	/// component to wake stays the shared instance and later copies never replace it.
	/// </summary>
	private static GameFacadeManager _instance;

	/// <summary>
	/// Shared by every scene-loading coroutine; each one overwrites it with its own LoadLevelAsync
	/// handle and polls isDone once per frame.
	/// </summary>
	private AsyncOperation asyncOperation;
	/// <summary>
	/// True while a car-port or login loader is waiting on asyncOperation; loadLevel does not touch
	/// it.
	/// </summary>
	private bool isLoading;

	//昵称
	public string username = string.Empty;
	//排名 为空时首次注册
	public string ranK = string.Empty;

	//开场冲刺 速度提升 (比赛开始时生效一次)
	public bool accelerateBuff;
	public bool speedBuff;
	//闪电自动释放 全程护盾
	public bool bttl2;
	public bool bttl3;

	//等待支付结果
	public bool isWaitPayResult;
	//竞技赛双倍奖励
	public bool isDoubleReward;
	//礼包
	public bool canShowLibao = true;
	public int libaoShowCount;
	public bool canWatch;
	public bool IsStartTask;
	public bool IsTaskSecond;
	public bool isMainBg;
	public bool isPvPFuChou;
	public bool isRun;
	public bool isShowShop;
	public bool inCarPort;

	public static bool NeedReload;
	public static bool fromBack;
	public static bool isPvp;
	public static bool worldEnter;
	public static bool isShareSignal;

	//回来登录奖励金币
	public const int LOGIN_MONEY = 100;

	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
		canTouchEvent = false;
	}

	private void Start()
	{
	}

	/// <summary>
	///是否关闭音频
	/// </summary>
	/// <returns>The closeaudio.</returns>
	public bool IsCloseAudio
	{
		get
		{ 
			// A missing key reads as 0, so audio counts as on until the setter stores 1; any
			// stored value other than 0 counts as closed.
			int yinpin = PlayerPrefs.GetInt("IsCloseAudio"); 
			if (yinpin == 0)
			{
				isCloseAudio = false; 
			}
			else
			{ 
				isCloseAudio = true; 
			}
			
			return isCloseAudio; 
		}
		set
		{
			isCloseAudio = value;
			if (isCloseAudio)
			{
				PlayerPrefs.SetInt("IsCloseAudio", 1);
				// Turning audio off also stops whatever music SoundController is playing right
				// away; turning it back on only stores 0 and starts nothing.
				SoundController.instance.stopALlMusic();
			}
			else
			{
				PlayerPrefs.SetInt("IsCloseAudio", 0); 
			} 
		}
	}

	public bool IsCloseYinxiao
	{
		get
		{
			// Only a stored 1 means closed, unlike IsCloseAudio, which treats any nonzero value as
			// closed.
			int yinxiao = PlayerPrefs.GetInt("IsCloseYinxiao");
			if (yinxiao == 1)
			{
				// Assigning through the property rather than the field means every read runs the
				// setter and writes the same value back to PlayerPrefs.
				IsCloseYinxiao = true;
			}
			else
			{
				IsCloseYinxiao = false;
			}
			
			return isCloseYinxiao; 
		}
		set
		{
			isCloseYinxiao = value;
			if (isCloseYinxiao)
			{
				PlayerPrefs.SetInt("IsCloseYinxiao", 1);
			}
			else
			{
				PlayerPrefs.SetInt("IsCloseYinxiao", 0); 
			}
		}
	}


	private bool touchLock; 
	public bool TouchLock
	{
		get { return touchLock; }
		set { touchLock = value; }
	}

	//是否显示签到
	public int isshowQiandao = 1;
	//列出所有状态
	public List<GameState> listGameState = new List<GameState>();

	//是否连接到服务器
	public bool linkServer = true;
	//是否连接到其他服务器 
	public bool linkOther;
	//是否显示签到
	public int isshowQiandao2 = 1;

	//签到数值
	public int qiandaoValue = 0;
	//是否连接到签到服务器
	public bool androidLinkQiandao = false;

	//月卡是否买 -1还没请求 0找不到记录 1没有买月卡 2买月卡了
	public int payMonth = -1;

	//初始化时购买过牛逼挖矿
	public static bool upMine = false;
	//年兽活动是否已经开始
	public static bool yearMon = false;
	private bool isComfirmMonth;
	public void enterGuide()
	{
		// Points the TaskManager's current task executor at its new-player guide; firstEnterGame
		// calls this after marking the first launch.
		TaskManager.Instance.taskExec = TaskManager.Instance.newGuide;
	}

	//新手引导未完成
	public static bool isGuide
	{
		// The guide counts as unfinished while the hand-task index is 0 or 1; from 2 onward this
		// is false.
		get { return ConfigManager.GetInstance().newHandTaskIndex < 2; }
	}

	//竞技赛
	public static bool isJingjishichang
	{
		get { return MatchManager.matchType == MatchType.JINJI_MATCH; }
	}

	//每章关卡数 = 关卡总数 / 章节数
	public static int NonPreMapNum
	{
		get
		{
			// Integer division of the level-config count by the number of comma-separated entries
			// in the level page's peizhi string. For example, 30 levels and peizhi "a,b,c" give 30
			// / 3 = 10, and 31 levels also give 10 because the remainder is dropped.
			ConfigManager config = ConfigManager.GetInstance();
			PageConfig page = config._pagesCfgs.GetCfg(PageType.level.ToString());
			return config._levelsCfgs.GetCount() / page.peizhi.Split(new char[] { ',' }).Length;
		}
	}

	//第一次玩
	public bool isFirstPlay
	{
		// True only while ConfigManager.firstEnterGame is still 0; firstEnterGame() sets it to 1,
		// so this flips after the first call.
		get { return ConfigManager.GetInstance().firstEnterGame == 0; }
	}

	//第一次进入游戏 进入新手引导
	public void firstEnterGame()
	{
		// Marks the first launch before starting the guide, so isFirstPlay returns false from here
		// on.
		ConfigManager.GetInstance().firstEnterGame = 1;
		enterGuide();
	}

	//登录奖励
	public void moneyAdd()
	{
		// LOGIN_MONEY is assigned to belongs as a positive amount, while the charging methods in
		// this class assign negated amounts to the same property, so it is used as a signed
		// change.
		ConfigManager.GetInstance().belongs = LOGIN_MONEY;
	}

	public void setCurRank()
	{
		// A missing preference defaults to 0. Any rank of 0 or below leaves ranK empty, which
		// marks a player not yet registered, while a rank of 1520 becomes "1520".
		int rank = PlayerPrefs.GetInt("playerRank", 0);
		if (rank > 0)
		{
			ranK = rank.ToString();
		}
		else
		{
			ranK = string.Empty;
		}
	}

	//首次注册 默认排名
	public void firstReg()
	{
		// Sets ConfigManager.playerRank to the starting value, then setCurRank reloads ranK from
		// the "playerRank" preference.
		ConfigManager.GetInstance().playerRank = 1000000;
		setCurRank();
	}

	//重置状态
	public void ResetData()
	{
		// Leaves the stack as exactly [Login] with nowState matching it, and forgets any tracked
		// popup so backEscape will not try to close it.
		listGameState.Clear();
		listGameState.Add(GameState.Login);
		nowState = GameState.Login;
		popbase = null;
	}

	////////-------链接签到接口服务器参数------------
	//android
	IEnumerator linkQiandao()
	{
		// Sends the device identifier both as the token form field and in the query string, as
		// every request in this class does. On a non-empty reply linkOther becomes true. When
		// result is "0", the server's days count minus one is kept in qiandaoValue (days 3 gives
		// 2) and the sign-in page opens.
		Hashtable headers = new Hashtable();
		headers.Add("Content-Type", "application/x-www-form-urlencoded");
		string data = "token=" + SystemInfo.deviceUniqueIdentifier;
		byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
		WWW www = new WWW("http://racecar.example/api.php?action=sign_in&imei=" + SystemInfo.deviceUniqueIdentifier, bs, headers);
		yield return www;
		if (www.error != null || www.text == null || www.text == string.Empty)
		{
			yield return null;
		}

		if (www.text != null && www.text != string.Empty)
		{
			linkOther = true;
			JsonData listJson = JsonMapper.ToObject(www.text);

			//逻辑写在这里
			string result = listJson["result"].ToString();
			if (result == "0")
			{
				qiandaoValue = int.Parse(listJson["days"].ToString()) - 1;
				UIManager.GetInstance().openUI(PageType.qiandao);
			}
		}
	}

	//链接服务器获取基本参数
	IEnumerator linkPlayer()
	{
		// Asks the server for the player record tied to this device and copies its name into
		// username; an empty name from the server clears username.
		string url = "http://racecar.example/api.php?action=checkuser&imei=" + SystemInfo.deviceUniqueIdentifier;
		Hashtable headers = new Hashtable();
		headers.Add("Content-Type", "application/x-www-form-urlencoded");
		string data = "token=" + SystemInfo.deviceUniqueIdentifier;
		byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);

		Debug.Log("imei---  " + SystemInfo.deviceUniqueIdentifier);
		WWW www = new WWW(url, bs, headers);
		yield return www;
		if (www.error != null || www.text == null || www.text == string.Empty)
		{ 
			yield return 1;
		}
		
		if (www.error == null || www.error == string.Empty)
		{
			if (www.text != null && www.text != string.Empty)
			{
				linkOther = true;
				JsonData listJson = JsonMapper.ToObject(www.text);
				string usename = listJson["name"].ToString();
				if (usename != string.Empty)
				{
					//修改昵称
					username = usename;
				}
				else
				{
					username = string.Empty;
				}
			}
		}
	}
	
	//保存昵称
	IEnumerator savePlayer(string n)
	{
		Hashtable headers = new Hashtable();
		headers.Add("Content-Type", "application/x-www-form-urlencoded");
		string data = "token=" + SystemInfo.deviceUniqueIdentifier;
		byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
		// Escaping the nickname keeps spaces, ampersands and non-ASCII characters from breaking
		// the query string.
		n = Uri.EscapeDataString(n);

        string url = "http://racecar.example/api.php?action=savename&imei=" + SystemInfo.deviceUniqueIdentifier + 
            "&name=" + n;
		WWW www = new WWW(url, bs, headers);
		yield return www;
		if (www.error != null || www.text == null || www.text == string.Empty)
		{
			yield return null;
		}
		
		if (www.text != null && www.text != string.Empty)
		{
			JsonData listJson = JsonMapper.ToObject(www.text);
			string result = listJson["result"].ToString();
			// Result "0" means the name was accepted: username takes the text of the nickname
			// label on the avatar page and the page closes. "1" and any other result leave
			// username alone and write a message into that same label instead.
			if (result == "0")
			{
				xiugaitouxiangUI hua = UIManager.GetInstance().getUI(PageType.touxiang) as xiugaitouxiangUI;
				username = hua.nameL.text; //昵称可以使用
				hua.close();
			}
            else if (result == "1")
            {
                //昵称不符合
                xiugaitouxiangUI hua = UIManager.GetInstance().getUI(PageType.touxiang) as xiugaitouxiangUI;
                hua.nameL.text = "不能含非法字符!";
            }
            else
            {
                //昵称空
                xiugaitouxiangUI hua = UIManager.GetInstance().getUI(PageType.touxiang) as xiugaitouxiangUI;
                hua.nameL.text = "参数不能为空";
            }

		}
	}

	/// <summary>
	/// Starts savePlayer by name so it can be stopped by name; the reply is handled asynchronously
	/// and this returns at once.
	/// </summary>
	public void savePvpPlayer(string nickName)
	{
		StartCoroutine("savePlayer", nickName);
	}
	//连接服务器
	public void connetPlayer()
	{
		StartCoroutine("linkPlayer");
	}
	//拿签到参数
	public void connectQiandao()
	{
		StartCoroutine("linkQiandao");
	}
	//与服务器交互生成限时特惠信息
	public void connectTehui()
	{
		StartCoroutine("linkTehui");

	}

	//连接后台获取月卡信息
	public void connectMonth()
	{
		StartCoroutine("linkMonth");
	}
	//与服务器交互月卡信息  确认月卡购买
	public void confirmMonthCard()
	{
		StartCoroutine("confirmMonth");
	}

	//连接后台 -- 获取后台领取状态
	public void cnfirmLinqu()
	{
		StartCoroutine("confirmLinqu");
	}

	IEnumerator linkMonth()
	{
		// Queries month-card status with check=0. Results "0", "1" and "2" are copied into
		// payMonth. Any other result leaves payMonth at its previous value, which is -1 if no
		// request has finished yet.
		Hashtable headers = new Hashtable();
		headers.Add("Content-Type", "application/x-www-form-urlencoded");
		string data = "token=" + SystemInfo.deviceUniqueIdentifier;
		byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);

        string url = "http://racecar.example/api.php?action=monthcard&imei=" + SystemInfo.deviceUniqueIdentifier + "&check=0";
        WWW www = new WWW(url, bs, headers);
		yield return www;
		if (www.error != null || www.text == null || www.text == string.Empty)
		{
			// linkOther records whether the latest request of this kind got a non-empty reply.
			linkOther = false;

			StopCoroutine("linkMonth");
			yield return null;
		}
		
		linkOther = true;
		
		JsonData listJson = JsonMapper.ToObject(www.text);
		//逻辑写在这里
		string result = listJson["result"].ToString();
		//payMonth -1还没请求 0找不到记录 1没有买月卡 2买月卡了
		if (result == "0")
		{
			payMonth = 0;
		}
		else if (result == "1")
		{
			payMonth = 1;
		}
		else if (result == "2")
		{
			payMonth = 2;
		}
		
	}

	//与服务器交互月卡信息  确认月卡购买 ---任务拿完后清除数据
	IEnumerator confirmMonth()
	{
		// Sends the same request as linkMonth but with check=1. Results "3" and "4" both set
		// payMonth to 2 and call payJiangli on the shop page; other results change nothing.
		Hashtable headers = new Hashtable();
		headers.Add("Content-Type", "application/x-www-form-urlencoded");
		string data = "token=" + SystemInfo.deviceUniqueIdentifier;
		byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
        string url = "http://racecar.example/api.php?action=monthcard&imei=" + SystemInfo.deviceUniqueIdentifier + "&check=1";
        WWW www = new WWW(url, bs, headers);
		yield return www;
		if (www.error != null || www.text == null || www.text == string.Empty)
		{
			linkOther = false;

			StopCoroutine("confirmMonth");
			yield return null;
		}
		
		linkOther = true;
		
		JsonData listJson = JsonMapper.ToObject(www.text);
		//逻辑写在这里
		string result = listJson["result"].ToString();
		ShangchengUI shangcheng = UIManager.GetInstance().getUI(PageType.shop) as ShangchengUI;
		if (result == "3")
		{
			//可以领取
			payMonth = 2;
			shangcheng.payJiangli();
		}
        else if (result == "4")
        {
            payMonth = 2;
            shangcheng.payJiangli();
        }

	}

	//与服务器交互特惠信息 
	IEnumerator linkTehui()
	{
        // Checks with sure=0 whether the limited offer has been bought. Result "0" sets payLimit
        // true, and any other result sets it false.
        string url = "http://racecar.example/api.php?action=preferential&imei=" + SystemInfo.deviceUniqueIdentifier + "&sure=0";
		Hashtable headers = new Hashtable();
		headers.Add("Content-Type", "application/x-www-form-urlencoded");
		string data = "token=" + SystemInfo.deviceUniqueIdentifier;
		byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);

		WWW www = new WWW(url, bs, headers);
		yield return www;
		if (www.error != null || www.text == null || www.text == string.Empty)
		{
			linkOther = false;

			StopCoroutine("linkTehui");
			yield return null;
		}
		
		linkOther = true;
		
		if (www == null) yield return null;

		JsonData listJson = JsonMapper.ToObject(www.text);
		//逻辑写在这里
		string result = listJson["result"].ToString();
		if (result == "0")
		{
			//已买 不再弹出
			payLimit = true;
		}
		else
		{
			payLimit = false;
		}

	}
	//与服务器交互特惠信息  确认领取
	IEnumerator confirmLinqu()
	{
		// Claims the offer with sure=1. On result "0", payDuihuan becomes 0, payLimit is cleared,
		// the car-port offer button is hidden and the offer page's getBonus runs. Otherwise
		// payDuihuan becomes 1 and a tip is shown.
		Hashtable headers = new Hashtable();
		headers.Add("Content-Type", "application/x-www-form-urlencoded");
		string data = "token=" + SystemInfo.deviceUniqueIdentifier;
		byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);
        string url = "http://racecar.example/api.php?action=preferential&imei=" + SystemInfo.deviceUniqueIdentifier + "&sure=1";

		WWW www = new WWW(url, bs, headers);
		yield return www;
		if (www.error != null || www.text == null || www.text == string.Empty)
		{
			linkOther = false;
			StopCoroutine("confirmLinqu");
			yield return null;
		}
		
		JsonData listJson = JsonMapper.ToObject(www.text);
		//逻辑写在这里
		string result = listJson["result"].ToString();
		if (result == "0")
		{
			payDuihuan = 0;
			GameFacadeManager.Instance.payLimit = false;
			UICarPort.Instance.meiritehuiBtn.gameObject.SetActive(false);
			//可以领取
			MeiritehuiUI meiri = UIManager.GetInstance().getUI(PageType.tehui) as MeiritehuiUI;
			meiri.getBonus();
		}
		else
		{
			payDuihuan = 1;
			GameFacadeManager.Instance.openTipTxt("领取失败");
		}
	}


	//---兑换优惠券_兑换码
	public void duihuan(string code)
	{
		// Passes the redeem code to duihuanLinqu, which appends it to the request query.
		StartCoroutine("duihuanLinqu", code);
	}

	/// <summary>
	/// Redeems a code. Result "0" opens the redeem page, grants gold, unlocks carid when it is
	/// above 0, and shows errmsg if the server sent one or a default message otherwise. Results "1"
	/// and "2" set payDuihuan to 1 and show errmsg or a fallback on the redeem page; other results
	/// change nothing.
	/// </summary>
	IEnumerator duihuanLinqu(string c)
	{
		Hashtable headers = new Hashtable();
		headers.Add("Content-Type", "application/x-www-form-urlencoded");
		string data = "token=" + SystemInfo.deviceUniqueIdentifier;
		byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);


        string url = "http://racecar.example/api.php?action=recvcompensation&imei=" + SystemInfo.deviceUniqueIdentifier + "&code=" + c;
        WWW www = new WWW(url, bs, headers);
        Debug.Log("SystemInfo.deviceUniqueIdentifier " + SystemInfo.deviceUniqueIdentifier + "c  " + c);
		yield return www;


		if (www.error != null)
		{
			linkOther = false;

			StopCoroutine("duihuanLinqu");
			yield return null;
		}

		JsonData listJson = JsonMapper.ToObject(www.text);
		//逻辑写在这里
		string result = listJson["result"].ToString();
		if (result == "0")
		{
			payDuihuan = 0;
			//发送到上面兑换
			string jin = listJson["price"].ToString(); 
			string carID = listJson["carid"].ToString();
			string errmsg = Convert.ToString(listJson["errmsg"]);
			int outID = int.Parse(carID);

			//set
			DuihuanUI ui = UIManager.GetInstance().openUI(PageType.duihuan) as DuihuanUI;
			// The price field is scaled by 1000 before being added to belongs, so price "5" grants
			// 5000 gold.
			int gold = (int.Parse(jin)*1000);
			ConfigManager.GetInstance().belongs = gold; 

			if (outID > 0)
			{
				ConfigManager.GetInstance().setUnlockCar(outID);
			}
			if (!string.IsNullOrEmpty(errmsg))
			{
				ui.textL.text = errmsg;
			}
			else
			{
				ui.textL.text = "成功领取";
			}
		}
		//兑换码错误 此码已兑换完 此码已过期
		else if (result == "1")
		{
			payDuihuan = 1;
			//1 兑换码错误
			DuihuanUI ui = UIManager.GetInstance().getUI(PageType.duihuan) as DuihuanUI;
			string errmsg = Convert.ToString(listJson["errmsg"]);
			if (!string.IsNullOrEmpty(errmsg))
			{
				ui.textL.text = errmsg;
			}
			else
			{
				ui.textL.text = "参数格式不正确";
			}
		}
		else if (result == "2")
		{
			payDuihuan = 1;
			//2 请求过于频繁
			DuihuanUI ui = UIManager.GetInstance().getUI(PageType.duihuan) as DuihuanUI;
			string errmsg = Convert.ToString(listJson["errmsg"]);
			
			if (!string.IsNullOrEmpty(errmsg))
			{
				ui.textL.text = errmsg;
			}
			else
			{
				ui.textL.text = "兑换码错误";
			}
		}
		
	}

	/// <summary>
	/// Pushing the state already on display is ignored, so repeated taps do not stack duplicates.
	/// Pushing CarPort first pops everything above the bottom Login entry, so [Login, CarPort,
	/// LevelUI] becomes [Login] and then [Login, CarPort]. The inner break stops the loop before
	/// indexing an empty list.
	/// </summary>
	public void addGameState(GameState state)
	{
		if (state == nowState)
		{
			return;
		}

		//特殊处理 点击车库取消时 如果有的话 清空之前的所有状态
		if (state == GameState.CarPort)
		{
			if (listGameState.Count > 0)
			{
				while (listGameState[listGameState.Count-1] != GameState.Login)
				{
					listGameState.Remove(listGameState[listGameState.Count-1]);
					if (listGameState.Count <= 0)
					{
						break;
					}
				}
				
			}
		}

		listGameState.Add(state);
		nowState = state;
	}

	//退回上一个状态
	public void getGameState()
	{
		// lastState is refreshed only when at least two entries exist; with one entry it keeps its
		// old value.
		int backType = 0;
		if (listGameState.Count - 1 > 0)
		{
			lastState = listGameState[listGameState.Count - 1];
		}

		bool backToPrevious = false;
		// A shop opened from the level list or match preparation returns to that page. A shop,
		// treasure or achievements page reached any other way sends the stack back to [Login,
		// CarPort]. Example: [Login, CarPort, LevelUI, scUI] pops to LevelUI, while [Login,
		// CarPort, scUI] is rebuilt as [Login, CarPort].
		if (lastState == GameState.scUI && listGameState.Count > 1)
		{
			GameState previous = listGameState[listGameState.Count - 2];
			if (previous == GameState.LevelUI || previous == GameState.readyMatch)
			{
				backToPrevious = true;
			}
		}

		if (!backToPrevious)
		{
			if (lastState == GameState.treasureUI || lastState == GameState.scUI || lastState == GameState.chengjiu)
			{
				backType = -1;
			}
		}

		listGameState.Remove(listGameState[listGameState.Count - 1]);
		// closeState still sees the page being left, because nowState is only reassigned after
		// this call.
		closeState();
		if (backType == 0)
		{
			nowState = listGameState[listGameState.Count - 1];
		}
		else
		{
			listGameState.Clear();
			listGameState.Add(GameState.Login);
			listGameState.Add(GameState.CarPort);
			nowState = listGameState[listGameState.Count - 1];
		}
	}

	//返回上一个页面
	public void lastPage()
	{
		// With only the root entry left there is nothing to go back to, so the call does nothing.
		if (listGameState.Count <= 1)
		{
			return;
		}
		getGameState();
		// getGameState has closed the old page and set nowState; chanceState then opens the page
		// for it.
		chanceState();
		// Going back also drops the remembered item button, resets the top bar and hides the UI
		// mask.
		daojuBtn = null;
		TopUI top = UIManager.GetInstance().getUI(PageType.top) as TopUI;
		top.resetSp();
		UIManager.GetInstance().maskUI.gameObject.SetActive(false);
	}

	/// <summary>
	/// Only moves lastState and nowState one step down; the list itself is unchanged and needs at
	/// least two entries.
	/// </summary>
	public void stepBackState()
	{
		lastState = listGameState[listGameState.Count - 1];
		nowState = listGameState[listGameState.Count - 2];
	}

	//进入比赛
	public void enterMatch(int levelId = -1, int carId = -1)
	{
		// The default car comes from the "cartype" preference and the default level from
		// currLevel. The chosen level is written back to currLevel so chanceState's Matching
		// branch loads the same level. If the car config is missing, only currLevel changes and a
		// log line is written.
		CarConfig car = null;
		LevelConfig level = null;
		if (carId == -1)
		{
			car = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)PlayerPrefs.GetInt("cartype"));
		}
		else
		{
			car = ConfigManager.GetInstance()._carsCfgs.GetCfg(carId);
		}

		if (levelId == -1)
		{
			levelId = ConfigManager.GetInstance().currLevel;
		}
		ConfigManager.GetInstance().currLevel = levelId;
		level = ConfigManager.GetInstance()._levelsCfgs.GetCfg(levelId);

		if (car != null)
		{
			MatchManager.matchType = (MatchType)level.matchtype;
			EquipPart part = new EquipPart();
			part.CarID = car.ID;
			// A fresh EquipPart carries only the car ID, replacing whatever parts were equipped
			// before.
			Player.GetInstance().UserMod.equipParts = part;
			nextPage(GameState.Matching);
		}
		else
		{
			Debug.Log("不存在关卡ID----" + levelId + "-----  " + carId);
		}
	}

	public void nextGotoPage(GameState state)
	{
		// Replaces the top entry rather than stacking on it, and unlike nextPage it does not call
		// closeState first; an empty stack makes this do nothing.
		if (listGameState.Count > 0)
		{
			listGameState.Remove(listGameState[listGameState.Count - 1]);
			addGameState(state);
			chanceState();
		}
	}

	public void nextPage(GameState state)
	{
		// Order matters: closeState reads nowState to close the page being left, addGameState then
		// replaces nowState, and chanceState opens the page for the new one.
		closeState();
		addGameState(state);
		chanceState();
	}

	//竞技赛结束
	public void pvpFinish()
	{
		// Trims the stack down to Login and rebuilds it as [Login, CarPort, jinjiUI] after a
		// competition match, then opens the competition page without going through closeState.
		while (listGameState[listGameState.Count - 1] != GameState.Login)
		{
			listGameState.Remove(listGameState[listGameState.Count - 1]);
		}
		listGameState.Add(GameState.CarPort);
		listGameState.Add(GameState.jinjiUI);
		nowState = GameState.jinjiUI;
		chanceState();
	}

	//弹出提示
	public void openTipTxt(string text)
	{
		// Opens the tip2 page, fills it with the text and starts its pop animation; the
		// codeManager, costGold and confirmLinqu paths use this for short messages.
		Tip2UI tip = UIManager.GetInstance().openUI(PageType.tip2) as Tip2UI;
		tip.pushInfo(-1, 1, text);
		tip.startPop();
	}

	public void setItemNum(int type, int num)
	{
		switch (type)
		{
		case 1:
			ConfigManager.GetInstance().currItem1 = num;
			break;
		case 2:
			ConfigManager.GetInstance().currItem2 = num;
			break;
		case 3:
			ConfigManager.GetInstance().currItem3 = num;
			break;
		}
	}

	public string getSkillName(int type)
	{
		string name = string.Empty;
		switch (type)
		{
		case 1:
			name = "冲刺";
			break;
		case 2:
			name = "护盾";
			break;
		case 3:
			name = "闪电";
			break;
		}
		return name;
	}

	public string getSkillSpriteName(int type)
	{
		string name = string.Empty;
		switch (type)
		{
		case 1:
			name = "jiasu";
			break;
		case 2:
			name = "wudi";
			break;
		case 3:
			name = "hudun";
			break;
		}
		return name;
	}

	//按页面配置扣费
	public bool costPage(PageType type, bool gotoShop = true)
	{
		// Prices are strings in the page config, and a null or empty price means no charge in that
		// currency. Gold is checked and charged before diamonds, and each shortfall returns false,
		// optionally after opening the shop. Example: priceMoney "200" with 500 gold assigns -200
		// to belongs and then moves on to the diamond check.
		ConfigManager config = ConfigManager.GetInstance();
		PageConfig page = config._pagesCfgs.GetCfg(type.ToString());
		if (page.priceMoney != null && page.priceMoney != string.Empty)
		{
			if (config.belongs >= int.Parse(page.priceMoney))
			{
				ConfigManager.GetInstance().belongs = int.Parse(page.priceMoney) * -1;
			}
			else
			{
				if (gotoShop)
				{
					GameFacadeManager.Instance.nextPage(GameState.scUI);
				}
				return false;
			}
		}

		if (page.priceDiamond != null && page.priceDiamond != string.Empty)
		{
			if (config.diamond >= int.Parse(page.priceDiamond))
			{
				ConfigManager.GetInstance().diamond = int.Parse(page.priceDiamond) * -1;
			}
			else
			{
				if (gotoShop)
				{
					GameFacadeManager.Instance.nextPage(GameState.scUI);
				}
				return false;
			}
		}
		return true;
	}

	//扣金币
	public bool costGold(int gold, int diamond, bool gotoShop = true, bool showTip = true)
	{
		// A gold amount of 0 always succeeds without touching belongs. Otherwise gold is charged
		// only when belongs covers it in full, with an equal balance being enough, and a shortfall
		// can show a tip.
		ConfigManager config = ConfigManager.GetInstance();
		if (gold != 0)
		{
			if (config.belongs >= gold)
			{
				ConfigManager.GetInstance().belongs = gold * -1;
				return true;
			}
			if (showTip)
			{
				openTipTxt("金币不足");
			}
			return false;
		}
		return true;
	}

	//扣金币 tipType 1 弹出购买 2 提示
	public bool costGold(int gold, int diamond, int tipType, bool canPay = true)
	{
		// Same check as the other overload, except canPay can refuse the charge even when gold
		// suffices. tipType 1 opens the purchase page set to the requested gold, 2 shows a tip,
		// and any other value fails silently.
		ConfigManager config = ConfigManager.GetInstance();
		if (gold != 0)
		{
			if (config.belongs >= gold && canPay)
			{
				ConfigManager.GetInstance().belongs = gold * -1;
				return true;
			}
			if (tipType == 1)
			{
				GoumaiDefUI goumai = UIManager.GetInstance().openUI(PageType.goumaidef) as GoumaiDefUI;
				goumai.setText(gold, 0, null, null);
			}
			else if (tipType == 2)
			{
				openTipTxt("金币不足");
			}
			return false;
		}
		return true;
	}

	//申明当前页面状态
	public GameState nowState;
	//申明下一个即将到来的页面
	public GameState nextState;
	//声明过去的一个页面
	public GameState lastState;
	//当前是什么车库 
	public GameState chekuState;

	//是否点击购物
	public bool isClickscUI;


	//是否
	public bool isTopChange;
	//是否点击转盘
	public bool isTreasure;
	//是否显示限时附赠
	public bool superTime2m = true;
	//是否显示限时特惠_ 限时夺宝 第二个
	public bool payLimit2m = true;

	//是否在线抽奖
	public bool linkTreasure = false;
	//是否初始化转盘
	public bool interRoulette = false;
	//是否领取了限时特惠
	public bool payLimit;
	/// <summary>
	/// //是否领取兑换 0 领取兑换成功 1领取兑换失败
	/// </summary>
	public int payDuihuan = 1;
	public int payDailyTehui = 1;

	/// <summary>
	/// Gets the name of the car.
	/// </summary>
	/// <returns>The car name.</returns>
	public string getCarName(int id)
	{
		// getCarName casts the id to uint and getCarNameByID passes an int, so they go through
		// different GetCfg overloads.
		CarConfig c = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)id);
		return c.name;
	}

	public string getCarNameByID(int id)
	{
		CarConfig c = ConfigManager.GetInstance()._carsCfgs.GetCfg(id);
		return c.name;
	}

	/// <summary>
	/// //手机后退事件
	/// </summary>
	public void backEscape()
	{
		// Input.GetKeyDown is true only in the frame the key goes down, so this must be called
		// every frame to catch presses. Escape first closes an open tracked popup, resuming time
		// if it was paused at timeScale 0, and stops there. Only with no open popup does it go
		// back a page.
		if (canTouchEvent)
		{
			return;
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (popbase != null)
			{
				if (popbase.isOpen)
				{
					popbase.Exit();
					popbase = null;

					if (Time.timeScale == 0)
					{
						Time.timeScale = 1;
					}
					
					return;
				}
				
			} 
			
			lastPage();
		}
	}

	//重置nowState
	private void closeState()
	{
		// Closes the UI page belonging to the current nowState before it is replaced; states with
		// no branch here, such as Login or Matching, close nothing.
		if (nowState == GameState.readyMatch)
		{
			UIManager.GetInstance().closeUI(PageType.readymatch);
		}
		if (nowState == GameState.treasureUI)
		{
			UIManager.GetInstance().closeUI(PageType.treasure);
			return;
		}
		if (nowState == GameState.chengjiu)
		{
			UIManager.GetInstance().closeUI(PageType.chengjiu);
			return;
		}
		if (nowState == GameState.CarPort)
		{
			UIManager.GetInstance().closeUI(PageType.carport);
			return;
		}
		if (nowState == GameState.scUI)
		{
			UIManager.GetInstance().closeUI(PageType.shop);
			return;
		}
		if (nowState == GameState.LevelUI)
		{
			UIManager.GetInstance().closeUI(PageType.level);
			return;
		}
		if (nowState == GameState.jinjiUI)
		{
			UIManager.GetInstance().closeUI(PageType.pvp);
			return;
		}
		if (nowState == GameState.readyMatch)
		{
			UIManager.GetInstance().closeUI(PageType.readymatch);
			return;
		}
	}

	//打开nowState对应的页面
	private void chanceState()
	{
		// Opens whatever nowState calls for, and some states load a scene. CarPort opens its page
		// directly only when the "cheku" scene is already loaded; otherwise it shows the loading
		// page and starts loadCheku. Coroutines are started by name so the matching StopCoroutine
		// calls can find them.
		string levelName = Application.loadedLevelName;
		LevelConfig cfg = null;
		if (nowState == GameState.treasureUI)
		{
			UIManager.GetInstance().openUI(PageType.treasure);
			return;
		}
		if (nowState == GameState.chengjiu)
		{
			UIManager.GetInstance().openUI(PageType.chengjiu);
			return;
		}
		if (nowState == GameState.backChuji)
		{
			StartCoroutine("backChuji");
			return;
		}
		if (nowState == GameState.CarPort)
		{
			if (levelName == "cheku")
			{
				UIManager.GetInstance().openUI(PageType.carport);
			}
			else
			{
				UIManager.GetInstance().openUI(PageType.load);
				StartCoroutine("loadCheku");
			}
			return;
		}
		if (nowState == GameState.scUI)
		{
			UIManager.GetInstance().closeUI(PageType.carport);
			UIManager.GetInstance().openUI(PageType.shop);
			return;
		}
		if (nowState == GameState.backLevel)
		{
			StartCoroutine("backLevel");
		}
		if (nowState == GameState.backJinji)
		{
			UIManager.GetInstance().openUI(PageType.load);
			StartCoroutine("backJinji");
		}
		if (nowState == GameState.LevelUI)
		{
			UIManager.GetInstance().closeUI(PageType.carport);
			UIManager.GetInstance().openUI(PageType.level);
			return;
		}
		if (nowState == GameState.readyMatch)
		{
			UIManager.GetInstance().closeUI(PageType.level);
			UIManager.GetInstance().openUI(PageType.readymatch);
			return;
		}
		if (nowState == GameState.jinjiUI)
		{
			UIManager.GetInstance().closeUI(PageType.carport);
			UIManager.GetInstance().openUI(PageType.pvp);
			return;
		}
		if (nowState == GameState.Matching)
		{
			cfg = ConfigManager.GetInstance()._levelsCfgs.GetCfg(ConfigManager.GetInstance().currLevel);
			MatchManager.matchType = (MatchType)cfg.matchtype;
			SoundController.instance.stopALlMusic();
			// Random.Range with ints excludes the upper bound, so tempscense ends up between 1 and
			// 14.
			tempscense = UnityEngine.Random.Range(1, 15);
			UIManager.GetInstance().openUI(PageType.load);
			StartCoroutine("loadLevel", cfg);
			return;
		}
		if (nowState == GameState.JinjiMatching)
		{
			// JinjiMatching forces the competition match type regardless of the level config and,
			// unlike Matching, does not open the loading page.
			cfg = ConfigManager.GetInstance()._levelsCfgs.GetCfg(ConfigManager.GetInstance().currLevel);
			MatchManager.matchType = MatchType.JINJI_MATCH;
			SoundController.instance.stopALlMusic();
			StartCoroutine("loadLevel", cfg);
			return;
		}
		if (nowState == GameState.Login)
		{
			StartCoroutine("loadLogin");
			return;
		}
	}

	//计费点编号
	public static string convertRMB2Order(int index, int buyindex)
	{
		// Maps an index and a buy amount to an order code string. Index 1 with buyindex 6 gives
		// "10002", and index 3 with 20 gives "10010". Any index outside 1 to 4 gives "10015"
		// whatever buyindex is, while an index of 1 to 4 with an unlisted buyindex, such as 2 with
		// 11, gives "none".
		if (index == 1)
		{
			if (buyindex == 2)
			{
				return "10001";
			}
			if (buyindex == 6)
			{
				return "10002";
			}
			if (buyindex == 8)
			{
				return "10003";
			}
			if (buyindex == 10)
			{
				return "10004";
			}
			if (buyindex == 15)
			{
				return "10005";
			}
			if (buyindex == 30)
			{
				return "10006";
			}
		}
		else if (index == 2)
		{
			if (buyindex == 10)
			{
				return "10007";
			}
			if (buyindex == 29)
			{
				return "10008";
			}
		}
		else if (index == 3)
		{
			if (buyindex == 30)
			{
				return "10009";
			}
			if (buyindex == 20)
			{
				return "10010";
			}
		}
		else if (index == 4)
		{
			if (buyindex == 7)
			{
				return "10011";
			}
			if (buyindex == 12)
			{
				return "10012";
			}
			if (buyindex == 20)
			{
				return "10013";
			}
			if (buyindex == 26)
			{
				return "10014";
			}
		}
		else
		{
			return "10015";
		}
		return "none";
	}

	/// <summary>
	/// Reloads the car-port scene after a match, frees unused assets, rebuilds the stack as [Login,
	/// CarPort] and then pushes readyMatch through nextPage so the match-preparation page opens.
	/// backJinji and backLevel follow the same steps but end on the competition page and the level
	/// list.
	/// </summary>
	private IEnumerator backChuji()
	{
		asyncOperation = Application.LoadLevelAsync("cheku");
		isLoading = true;
		while (asyncOperation.isDone == false)
		{
			yield return 0;
		}
		
		// Runs after the new scene has loaded so assets used only by the old scene can be
		// released.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		UIManager.GetInstance().destroyUI();
		SoundController.instance.PlayBgmSound("zhujiemian", true);
		isLoading = false;
		// Relies on a Login entry at the bottom of the stack, as ResetData and the rebuilds here
		// leave it.
		while (listGameState[listGameState.Count - 1] != GameState.Login)
		{
			listGameState.Remove(listGameState[listGameState.Count - 1]);
		}

		if (UIManager.GetInstance().isExistPage(PageType.top) == false)
		{
			UIManager.GetInstance().openUI(PageType.top);
		}
		listGameState.Add(GameState.CarPort);
		nextPage(GameState.readyMatch);
		StopCoroutine("backChuji");
	}

	/// <summary>
	/// 
	/// </summary>
	/// <returns>The jinji.</returns>
	private IEnumerator backJinji()
	{
		asyncOperation = Application.LoadLevelAsync("cheku");
		isLoading = true;
		while (asyncOperation.isDone == false)
		{
			yield return 0;
		}
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		UIManager.GetInstance().destroyUI();
		SoundController.instance.PlayBgmSound("zhujiemian", true);
		isLoading = false; 
		// Closes the loading page that chanceState opened for backJinji before the stack is
		// rebuilt.
		UIManager.GetInstance().closeUI(PageType.load);
		while (listGameState[listGameState.Count - 1] != GameState.Login)
		{
			listGameState.Remove(listGameState[listGameState.Count - 1]);
		}

		if (UIManager.GetInstance().isExistPage(PageType.top) == false)
		{
			UIManager.GetInstance().openUI(PageType.top);
		}
		listGameState.Add(GameState.CarPort);

		nextPage(GameState.jinjiUI);
		StopCoroutine("backJinji");
	}

	/// <summary>
	/// 
	/// </summary>
	/// <returns>The backlevel.</returns>
	private IEnumerator backLevel()
	{
		asyncOperation = Application.LoadLevelAsync("cheku");
		isLoading = true;
		while (asyncOperation.isDone == false)
		{
			yield return 0;
		}
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		UIManager.GetInstance().destroyUI();
		SoundController.instance.PlayBgmSound("zhujiemian", true);
		isLoading = false;
		
		// Unlike backChuji and backJinji, this trim checks for an empty list before indexing.
		if (listGameState.Count > 0)
		{
			while (listGameState[listGameState.Count - 1] != GameState.Login)
			{
				listGameState.Remove(listGameState[listGameState.Count - 1]);
				if (listGameState.Count <= 0)
				{
					break;
				}
			}
		}
		
		if (UIManager.GetInstance().isExistPage(PageType.top) == false)
		{
			UIManager.GetInstance().openUI(PageType.top);
		}
		listGameState.Add(GameState.CarPort);
		nextPage(GameState.LevelUI);

		StopCoroutine("backLevel");
	}

	/// <summary>
	/// 
	/// </summary>
	/// <returns>The cheku.</returns>
	private IEnumerator loadCheku()
	{
		// Loads the car-port scene for a CarPort state reached from another scene, then closes the
		// loading page and makes sure the car-port and top pages exist.
		asyncOperation = Application.LoadLevelAsync("cheku");
		isLoading = true;
		
		while (asyncOperation.isDone == false)
		{
			yield return 0;
		}
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		UIManager.GetInstance().destroyUI();
		SoundController.instance.PlayBgmSound("zhujiemian", true);
		isLoading = false;
		UIManager.GetInstance().closeUI(PageType.load);
		UIManager.GetInstance().getUI(PageType.carport);


		if (UIManager.GetInstance().isExistPage(PageType.top) == false)
		{
			UIManager.GetInstance().openUI(PageType.top);
		}
		StopCoroutine("cheku");
	}

	/// <summary>
	/// 
	/// </summary>
	/// <returns>The login.</returns>
	private IEnumerator loadLogin()
	{
		// Returns to the login scene and clears all UI pages once it finishes loading; the state
		// stack is not touched here.
		asyncOperation = Application.LoadLevelAsync("login");
		isLoading = true;
		//加载场景和资源 两个阶段
		while (asyncOperation.isDone == false)
		{
			yield return 0;
		}
		isLoading = false;
		
		UIManager.GetInstance().destroyUI();
		
		StopCoroutine("login");
	}

	/// <summary>
	/// 
	/// </summary>
	/// <returns>The guanka.</returns>
	private IEnumerator loadGuanka()
	{
		asyncOperation = Application.LoadLevelAsync("level");
		isLoading = true;
		while (asyncOperation.isDone == false)
		{
			yield return 0;
		}
		isLoading = false;
	}

	private IEnumerator loadPvp()
	{
		// Opens the competition page only after the pvp scene has finished loading.
		asyncOperation = Application.LoadLevelAsync("pvp");
		isLoading = true;
		while (asyncOperation.isDone == false)
		{
			yield return 0;
		}
		isLoading = false;
		UIManager.GetInstance().openUI(PageType.pvp);
	}

	public void setCarColor(GameObject car, string color)
	{
	}

	/// <summary>
	/// Returns a display name for match types 1, 2, 3, 5 and 6; any other type, including 4, gives
	/// an empty string.
	/// </summary>
	public string getMatchName(int type)
	{
		if (type == 6)
		{
			return "竞技赛";
		}
		if (type == 2)
		{
			return "排位赛";
		}
		if (type == 1)
		{
			return "击杀赛";
		}
		if (type == 5)
		{
			return "死亡赛";
		}
		if (type == 3)
		{
			return "限时赛";
		}
		return string.Empty;
	}

	//体力
	public string getTiliValueTxt()
	{
		// Stamina is shown against a fixed maximum of 10, so tili 7 gives "7/10", and
		// getTiliPercent gives 0.7 for the same value.
		return ConfigManager.GetInstance().tili.ToString() + "/" + 10.ToString();
	}

	public float getTiliPercent()
	{
		return ConfigManager.GetInstance().tili / 10f;
	}

	public void xiaohaoTili(int value = 100)
	{
		// Assigns the negated amount to tili, the same signed-amount convention used for belongs
		// and diamond in this class.
		ConfigManager.GetInstance().tili = -value;
	}

	public ItemConfig getSkillItem(SkillType type, int level = -1)
	{
		// A level of -1 means the player's current saved level for that skill type.
		if (level == -1)
		{
			return ConfigManager.GetInstance()._itemCfgs.getItems((int)type, ConfigManager.GetInstance().getPrefsLevelSkill((int)type));
		}
		return ConfigManager.GetInstance()._itemCfgs.getItems((int)type, level);
	}

	public QianghuaConfig getCarQianghuaConfig()
	{
		// A test-drive car (testCarID other than -1, as loadShijiaLevel sets it) always uses
		// upgrade level 0. Otherwise the car from the "cartype" preference is looked up at its
		// saved level.
		if (Player.GetInstance().UserMod.equipParts.testCarID != -1)
		{
			return ConfigManager.GetInstance()._qianghuaCfgs.GetCfg(Player.GetInstance().UserMod.equipParts.testCarID, 0);
		}
		return ConfigManager.GetInstance()._qianghuaCfgs.GetCfg(PlayerPrefs.GetInt("cartype"), ConfigManager.GetInstance().getCarLevel(PlayerPrefs.GetInt("cartype")));
	}

	public QianghuaConfig getCarQianghuaConfig(int carId)
	{
		return ConfigManager.GetInstance()._qianghuaCfgs.GetCfg(carId, ConfigManager.GetInstance().getCarLevel(carId));
	}

	//技能升级 已满级返回true
	public bool addSkillLevel(SkillType type)
	{
		// Looks up the item config for the next level. A null result means no next level exists,
		// so it returns true and the saved level stays unchanged. Example: saved level 3 asks for
		// level 4 and, if found, stores 4 and returns false.
		ConfigManager config = ConfigManager.GetInstance();
		int level = config.getPrefsLevelSkill((int)type);
		int skill = (int)type;
		level++;
		ItemConfig item = config._itemCfgs.getItems(skill, level);
		if (item == null)
		{
			return true;
		}
		Debug.Log("dang qian level " + level);
		config.setPrefsLevelSkill((int)type, level);
		return false;
	}

	public void loadPVPLevel()
	{
		// Uses MatchManager.playerCarID and forces the competition match type. With no config for
		// that car, nothing is equipped and no page changes, though matchType stays set.
		CarConfig car = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)MatchManager.playerCarID);
		MatchManager.matchType = MatchType.JINJI_MATCH;
		if (car != null)
		{
			EquipPart part = new EquipPart();
			part.CarID = car.ID;
			Player.GetInstance().UserMod.equipParts = part;
			GameFacadeManager.Instance.nextPage(GameState.JinjiMatching);
		}
	}

	//试驾
	public void loadShijiaLevel(int carId)
	{
		// Stores the car id in ConfigManager.selectedLevel and equips a part carrying only
		// testCarID, so getCarQianghuaConfig picks upgrade level 0. The test-drive counter goes up
		// after the page change has started.
		ConfigManager.selectedLevel = carId;
		EquipPart part = new EquipPart();
		part.testCarID = carId;
		Player.GetInstance().UserMod.equipParts = part;
		GameFacadeManager.Instance.nextPage(GameState.Matching);
		ConfigManager.GetInstance().shijiaNum++;
	}

	public void clearCarInfo(Transform parent)
	{
		if (parent.childCount > 0)
		{
			// Destroy takes effect only at the end of the frame, so childCount and GetChild(i)
			// stay stable while the loop runs.
			for (int i = 0; i < parent.childCount; i++)
			{
				Destroy(parent.GetChild(i).gameObject);
			}
		}
	}

	/// <summary>
	/// Optionally clears the holder, instantiates the model named in the car config under it with
	/// the given local transform, and moves the model and every descendant onto the "UI" layer.
	/// Returns the model's transform, or null when the car id has no config.
	/// </summary>
	public Transform UpdateCarInfo(Transform parent, int carId, Vector3 position, Vector3 angles, Vector3 scale, bool clear = true)
	{
		if (clear)
		{
			clearCarInfo(parent);
		}
		parent.gameObject.SetActive(true);
		CarConfig cfg = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)carId);
		GameObject car = null;
		if (cfg != null)
		{
			car = Instantiate(Resources.Load(ResourcePathDefine.CarModelPath + cfg.model)) as GameObject;
			car.transform.parent = parent;
			car.layer = LayerMask.NameToLayer("UI");
			car.transform.localPosition = position;
			car.transform.localEulerAngles = angles;
			car.transform.localScale = scale;
			Transform[] children = car.GetComponentsInChildren<Transform>();
			for (int i = 0; i < children.Length; i++)
			{
				children[i].gameObject.layer = LayerMask.NameToLayer("UI");
				Transform[] subChildren = children[i].GetComponentsInChildren<Transform>();
				for (int j = 0; j < subChildren.Length; j++)
				{
					subChildren[j].gameObject.layer = LayerMask.NameToLayer("UI");
					Transform[] leaves = subChildren[j].GetComponentsInChildren<Transform>();
					if (leaves != null)
					{
						for (int k = 0; k < leaves.Length; k++)
						{
							leaves[k].gameObject.layer = LayerMask.NameToLayer("UI");
						}
					}
				}
			}
		}
		return car != null ? car.transform : null;
	}

	public Transform shijiaUpdateCarInfo(Transform parent, Vector3 position, Vector3 angles, Vector3 scale, bool clear = false)
	{
		return null;
	}

	public bool isGoldEnough(int gold)
	{
		// An equal balance counts as enough: 100 gold against a cost of 100 leaves 0 and returns
		// true. isDiamondEnough applies the same rule to diamonds.
		int left = ConfigManager.GetInstance().belongs - gold;
		if (left < 0)
		{
			return false;
		}
		return true;
	}

	public bool isDiamondEnough(int diamond)
	{
		int left = ConfigManager.GetInstance().diamond - diamond;
		if (left < 0)
		{
			return false;
		}
		return true;
	}


	/// <summary>
	/// 加载killer比赛地图
	/// </summary>
	/// <returns>The level.</returns>
	/// <param name="cfg">Config.</param>
	
	private IEnumerator loadLevel(LevelConfig cfg)
	{
        // Random.Range(1, 7) yields 1 to 6. It is read only for competition matches, and every
        // case loads the "_1" track variant and sets pvpsaidao to 1.
        int index2 = UnityEngine.Random.Range(1, 7);
        string scenes = string.Empty;
        // Competition matches always use the "map6" scene; every other type uses the level
        // config's sceneID.
        if (MatchManager.matchType == MatchType.JINJI_MATCH)
        {
            scenes = "map6";
        }
        else
        {
            //默认没有 因为用户选择
            scenes = cfg.sceneID;
        }
 
		// Unlike the car-port loaders, this coroutine never sets isLoading.
		asyncOperation = Application.LoadLevelAsync(scenes);
		while (asyncOperation.isDone == false)
		{
			yield return 0;
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		UIManager.GetInstance().destroyUI();
        GameObject map = null;
		// The map prefab path is MapPath plus a type prefix, the scene name and the level's saidao
		// value, so a kill match in scene "map2" with saidao 3 loads "kill_map2_3". LAP and GOLD
		// share the lap prefix, and TIME and ADDTIME share the time prefix; a match type with no
		// branch loads no map.
		if (MatchManager.matchType == MatchType.KILL_MATCH)
		{
            map = Instantiate(Resources.Load<GameObject>(ResourcePathDefine.MapPath + "kill_" + scenes + "_" + cfg.saidao)) as GameObject;
		}
		else if (MatchManager.matchType == MatchType.LAP_MATCH || MatchManager.matchType == MatchType.GOLD_MATCH)
		{
            map = Instantiate(Resources.Load<GameObject>(ResourcePathDefine.MapPath + "lap_" + scenes + "_" + cfg.saidao)) as GameObject;
		}
		else if (MatchManager.matchType == MatchType.TAOTAI_MATCH)
		{
            map = Instantiate(Resources.Load<GameObject>(ResourcePathDefine.MapPath + "taotai_" + scenes + "_" + cfg.saidao)) as GameObject;
		}
        else if (MatchManager.matchType == MatchType.TIME_MATCH || MatchManager.matchType == MatchType.ADDTIME_MATCH)
		{
            map = Instantiate(Resources.Load<GameObject>(ResourcePathDefine.MapPath + "time_" + scenes + "_" + cfg.saidao)) as GameObject;
		}
		else if (MatchManager.matchType == MatchType.PAOKU_MATCH)
		{
            map = Instantiate(Resources.Load<GameObject>(ResourcePathDefine.MapPath + "paoku_" + scenes + "_" + cfg.saidao)) as GameObject;
		}
		else if (MatchManager.matchType == MatchType.JINJI_MATCH)
		{
			switch (index2)
			{
			case 1:
                    map = Instantiate(Resources.Load<GameObject>(ResourcePathDefine.MapPath + "jinji_" + scenes + "_1")) as GameObject;
				MatchManager.pvpsaidao = 1;
				break;
			case 2:
                    map = Instantiate(Resources.Load<GameObject>(ResourcePathDefine.MapPath + "jinji_" + scenes + "_1")) as GameObject;
				MatchManager.pvpsaidao = 1;
				break;
			case 3:
                map = Instantiate(Resources.Load<GameObject>(ResourcePathDefine.MapPath + "jinji_" + scenes + "_1")) as GameObject;
				MatchManager.pvpsaidao = 1;
				break;
			case 4:
                    map = Instantiate(Resources.Load<GameObject>(ResourcePathDefine.MapPath + "jinji_" + scenes + "_1")) as GameObject;
				MatchManager.pvpsaidao = 1;
				break;
			case 5:
                    map = Instantiate(Resources.Load<GameObject>(ResourcePathDefine.MapPath + "jinji_" + scenes + "_1")) as GameObject;
				MatchManager.pvpsaidao = 1;
				break;
			case 6:
                    map = Instantiate(Resources.Load<GameObject>(ResourcePathDefine.MapPath + "jinji_" + scenes + "_1")) as GameObject;
				MatchManager.pvpsaidao = 1;
				break;
			}
		}

		StopCoroutine("loadLevel");
		
	}


}
