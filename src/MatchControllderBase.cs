/*
 * Runs one race as a state machine: Start registers the player and AI cars, picks the track from
 * the level config and starts a camera intro, and each Update then moves through countdown,
 * racing, an optional ending camera pause and the win or fail pages. Subclasses supply the end
 * rules by overriding isWin and isFailue, as PaokuMatchManager does with a time limit. Track
 * triggers under the chosen door object report each car's progress to its MatchInfo, which turns
 * lap and trigger index into raceValue and has the controller re-sort matchInfos, so list order is
 * race order. MatchControllderBase.currentMatchController, MatchInfo.match, MatchInfo.myMatchInfo
 * and the MatchManager singleton are the shared state the other types read, and progress reports
 * are dropped until Awake has set currentMatchController.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One instance per scene: Awake publishes it as currentMatchController, and subclasses override
/// the virtual state hooks below.
/// </summary>
public class MatchControllderBase : MonoBehaviour
{
	/// <summary>
	/// A parameterless per-frame step; conditionMethod and onAnimEnd each hold one, so a step can
	/// hand the next frame to the following step.
	/// </summary>
	private delegate void matchMethod ();
	/// <summary>
	/// Any value above 0 makes Match_AnimEnd play the ending camera pause before the end pages.
	/// </summary>
	public int recoinNum ;
	public Baowu baowuCon;
	public int carChangeNum ;
	/// <summary>
	/// Time.time when the current ending camera step began; stopCamera measures its 2 second wait
	/// from it.
	/// </summary>
	private float carChangeStartTime;
	/// <summary>
	/// Set by toAnimEnd and cleared by reset(); while it is set, a player car at lap -1 does not
	/// cause a re-sort in MatchInfo.
	/// </summary>
	public bool gameReadyAni ;
	/// <summary>
	/// Called every frame in MATCH_STATE_MATCH_ANIM_END: first stopCamera, then resumeCamera, which
	/// ends the race.
	/// </summary>
	private matchMethod onAnimEnd;
	/// <summary>
	/// Called every frame before the state switch, in every state; it cycles through
	/// conditionCarLoop, delayCarLoop and resetCarNextLoop.
	/// </summary>
	private matchMethod conditionMethod;
	/// <summary>
	/// Race order: after SortRaceInfos index 0 is the leader, and a car's rank is its index plus 1.
	/// </summary>
	public List<MatchInfo> matchInfos = new List<MatchInfo>();
	public List<CarBase> carBases = new List<CarBase>();
	/// <summary>
	/// Transforms that resetCarNextLoop moves ahead of the player; each must sit under a root that
	/// holds an AIDriver.
	/// </summary>
	public List<Transform> aiPointList = new List<Transform>();

	public MatchInfo myInfo;

	public MatchState currentState;

	/// <summary>
	/// matchTime as it was at the most recent ChangeState.
	/// </summary>
	protected float lastTime;
	public float matchStartTime;
	/// <summary>
	/// Seconds waited so far in delayCarLoop, zeroed when the wait ends.
	/// </summary>
	public float startTimelap;
	public bool gameCarReady;
	/// <summary>
	/// Seconds since matchStartTime, refreshed only while the state lies between PREMATCH and
	/// POST_MATCH.
	/// </summary>
	public float matchTime;
	protected bool isTryCarOpen;
	protected float touchStartTime;
	/// <summary>
	/// Subtracted from matchTime by getMatchTime.
	/// </summary>
	protected float touchTime;

	/// <summary>
	/// Filled from cfg.oldcreateVel by getConfig, or 30 when the config gives 0.
	/// </summary>
	private int cur = 18;
	private int reborn = 1;
	/// <summary>
	/// Filled from cfg.backPos by getConfig, or 5 when the config gives 0.
	/// </summary>
	private int backPos = 4;
	private bool isOk=true;

	private int readyTime = 3;
	public static MatchControllderBase currentMatchController;

	public MatchType matchType;

	protected ConfigManager cm = ConfigManager.GetInstance ();

	/// <summary>
	/// Level config for ConfigManager's currLevel, read in getConfig.
	/// </summary>
	public LevelConfig cfg;
	public float levelTime;

	private int lianXuNum;
	public  int animTimes;
	private CarCamera cc;
	/// <summary>
	/// Track triggers under the object named door plus the track number; getDoor indexes them from
	/// 1.
	/// </summary>
	public MatchTrackTrigger[] doors;

	public bool loopComputeff = true;

	/// <summary>
	/// The track in use: MatchManager.pvpsaidao in PvP, otherwise cfg.saidao with 0 read as 1.
	/// </summary>
	private int saidaoNum;
	private int doorOldNum;

	/// <summary>
	/// PaokuMatchManager counts the race as lost once this passes ModelTimer.
	/// </summary>
	public float curTime;
	public float ModelTimer;

    protected Tip1UI tipUi;

    /// <summary>
    /// The player's rank as last seen by conditionCarLoop while the player was not first.
    /// </summary>
    private int lastCurrentIdx;
    /// <summary>
    /// The intro camera object; READY_ANIMATOR waits until it is destroyed, because Unity compares
    /// a destroyed object equal to null.
    /// </summary>
    private GameObject cameraAni;

    /// <summary>
    /// Set by the end checks, with true meaning the race is won; Match_End reads it to choose the
    /// win or fail path.
    /// </summary>
    public bool gameOver;
    private float initTime;
    public bool isRacing;
    /// <summary>
    /// Set once an end page has been opened, so failEnd opens its page only once; it also stops lap
    /// -1 re-sorts in MatchInfo.
    /// </summary>
    public bool gameOverPostFlag;
    public bool isFailed;
    public Car myCar;
    public NewMatchUI matchUI;
    /// <summary>
    /// Seconds into the countdown, advanced on every frame that is not paused.
    /// </summary>
    public float countdownTime;
    public float leftTime;
    protected float startDelay;
    // Cars destroyed in this race: CarBase.setFly counts them in kill and paoku matches.
    public int finishedBox;
    // Stars won in this race, 0 to 3. In races by place 3 is first, 2 second and 1 third.
    public int _rankIndex;
    // Set once initFunc has registered the cars and started the intro.
    public bool isInited;
    public bool hasInput;
    public bool isActived;
    public bool isIdle;
    public bool isNoStart;
    public bool isWatch;
    public bool InitView;

    /// <summary>
    /// The setter also fetches the match page again and has the player car refresh through
    /// updateLianXu.
    /// </summary>
    public int lianXu
    {
        get
        {
            return lianXuNum;
        }
        set
        {
            lianXuNum = value;
            matchUI = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
            if (myCar != null)
                myCar.updateLianXu();
        }
    }

	/// <summary>
	/// Runs once from Start. The order matters: addDoors needs saidaoNum from the config, and the
	/// camera intro must exist before the first Update checks cameraAni.
	/// </summary>
	protected virtual void initFunc(){
		conditionMethod = conditionCarLoop;
		#region 连续易碎物出现次数
		// Reads MatchManager.Instance.current, so a controller must already be selected there.
		MatchManager.Instance.current.lianXu = 0 ;
		#endregion
        SoundController.instance.PlayContinueEffectSound("start-edit01", true, 1.0f,false);

		// isRacing stays false until the countdown passes 3 seconds.
		gameOverPostFlag = isRacing = false;
        isFailed = false;

		getConfig ();
		saidaoNum = 0;
        if(MatchManager.matchType==MatchType.JINJI_MATCH)
            saidaoNum = MatchManager.pvpsaidao;
        else if (cfg.saidao == 0)
            saidaoNum = 1;
        else
			saidaoNum = cfg.saidao;
		// Only the chosen track's object stays in the scene; a value other than 1 or 2 destroys
		// neither.
		if (saidaoNum == 1) 
		{
			GameObject saidao2= GameObject.Find ("fucksaidao2");
			Destroy (saidao2);
		}
		if (saidaoNum == 2) 
		{
			GameObject saidao1= GameObject.Find ("fucksaidao1");
			Destroy (saidao1);
		}
		addDoors ();

        GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
        // The tagged object may be a child, so the car's MatchInfo and CarBase are read from its
        // root.
        playerObj = playerObj.transform.root.gameObject;
        RegisterRaceCar(playerObj.GetComponent<MatchInfo>(), playerObj.GetComponent<CarBase>(), true);
       
        GameObject[] aiCars = GameObject.FindGameObjectsWithTag("AI");
        for (int i = 0; i < aiCars.Length; i++)
        {
            // Only AI objects without a parent are registered, so tagged child parts are not
            // counted as separate cars.
            if (aiCars[i].transform.parent == null)
            {
                RegisterRaceCar(aiCars[i].GetComponent<MatchInfo>(), aiCars[i].GetComponent<CarBase>());
            }
        }

        //比赛开始时候动画
        ChangeState(MatchState.MATCH_STATE_READY_ANIMATOR);
        // Clears the triggers' car cache, which would otherwise still hold roots from an earlier
        // race.
        MatchTrackTrigger.Init();
        initTime = Time.time;

		// Finds the player by its clone name; startAniInit parents the intro camera to this car.
		myCar = GameObject.Find ("Player(Clone)").GetComponent<Car> ();
        startAniInit(myCar.gameObject);
        {
            // The items of the baowu object are opened for the race and closed again when the race
            // ends or the ending pause begins.
            GameObject baowuGo = GameObject.Find("baowu");
            baowuCon = baowuGo.GetComponent<Baowu>();
            baowuCon.openWupin();
        }
        isInited = true;
    }

    protected virtual void Start()
    {
        initFunc();
    }

	public void setMatchType(MatchType mt )
	{
        matchType = mt;
	}

	/// <summary>
	/// Puts a stopped race back into racing: full speed, normal time scale and the MATCH state set
	/// directly, so Match_Start's sounds and buffs do not run again.
	/// </summary>
	public void resetTime()
	{
		gameOver = false;
		isRacing = true;
		gameOverPostFlag = false;
		myCar.currentSpeed = myCar.maxSpeed;
		if (myCar.isStopped)
			myCar.restart();
		currentState = MatchState.MATCH_STATE_MATCH;
		Time.timeScale = 1;
	}

	/// <summary>
	/// In this class the race never ends by itself; subclasses override isWin and isFailue and set
	/// gameOver.
	/// </summary>
	protected virtual bool isWin(){
		return false;
	}

	protected virtual bool isFailue(){
		return false;
	}

	protected virtual bool checkPreMatch(){
		return true;
	}

	// The race's end check, run every frame of the match state: true ends the race, and gameOver
	// tells a win from a loss.
	protected virtual bool checkMatchStatus(){
		return isWin() || isFailue();
	}

	protected virtual bool onlyShow(){
		return false;
	}

	protected virtual void cjdo(){
	}

	// Achievement counts of the race's own mode, given with the other ones when the race is won.
	protected virtual void matchChengjiu(){
	}

    /// <summary>
    /// Resumes racing: clears gameReadyAni and turns the stop button and HUD back on. It sets MATCH
    /// without ChangeState, so no entry step runs again.
    /// </summary>
    public virtual void reset()
    {
        isRacing = true;
        gameOverPostFlag = false;
        gameReadyAni = false;
        matchUI.stopBtn.enabled = matchUI.stopBtn.isEnabled = true;
        baowuCon.openWupin();
        currentState = MatchState.MATCH_STATE_MATCH;
        matchUI.gameObject.SetActive(true);
        matchUI.tmpT = 0;
    }

	void Awake()
	{
		currentMatchController = this;
	}

	/// <summary>
	/// Reads the current level's config. With limittime 60, ModelTimer and leftTime both start at
	/// 60, and zero values for oldcreateVel and backPos are replaced by 30 and 5.
	/// </summary>
	private void getConfig(){
		cfg = ConfigManager.GetInstance()._levelsCfgs.GetCfg(ConfigManager.GetInstance().currLevel);

		ModelTimer = leftTime = cfg.limittime;
        cur = cfg.oldcreateVel;
		backPos = cfg.backPos;
		if (backPos == 0)
			backPos = 5;
        if (cur == 0)
            cur = 30;
		doorOldNum = cur;
	}
	/// <summary>
	/// With saidaoNum 2 this reads the MatchTrackTrigger children of the object named door2.
	/// </summary>
	private void addDoors(){
		GameObject door = GameObject.Find ("door"+saidaoNum);
		doors = door.GetComponentsInChildren <MatchTrackTrigger>();
	}

	/// <summary>
	/// Wraps once past the end and never returns entry 0: with 20 doors, idx 23 gives 4, idx 20
	/// gives 1, and any idx below 1 gives 1.
	/// </summary>
	public Transform getDoor(int idx){
		if (idx >= doors.Length) {
			idx = idx-doors.Length+1;
		}
		if (idx < 1)
			idx = 1;
		return doors [idx].transform;
	}
	
	/// <summary>
	/// Kill matches only: when the started player newly reaches first place, this starts a half
	/// second wait, after which the AI cars are moved ahead of the player again.
	/// </summary>
	private void conditionCarLoop(){
        if (MatchManager.matchType == MatchType.KILL_MATCH)        {
            Debug.Log(" MatchInfo.CurrentIdx " + MatchInfo.CurrentIdx);
            if (myCar.curLap != -1 && lastCurrentIdx != MatchInfo.CurrentIdx && MatchInfo.CurrentIdx == 1)            {
                conditionMethod = delayCarLoop;
            }
            // A drop from first is kept, so taking first again repositions once more.
            else if (MatchInfo.CurrentIdx != 1)
                lastCurrentIdx = MatchInfo.CurrentIdx;
        }
	}

	/// <summary>
	/// Adds the frame time until it passes 0.5 s, then hands the next frame to resetCarNextLoop.
	/// </summary>
	private void delayCarLoop()
	{
		startTimelap += Time.deltaTime;
        if (startTimelap > 0.5f)
        {
            startTimelap = 0;
            conditionMethod = resetCarNextLoop;
        }
	}

	/// <summary>
	/// Moves AI point i to door player index + 5 + 2i on the player's lap, or past the last door to
	/// door 5 + 2i on the next lap. With 20 doors and the player at index 10, AI 0 goes to 15 and
	/// AI 3 to 21, which becomes 11 with one more lap.
	/// </summary>
	private void resetCarNextLoop()
	{
		Vector3 move = Vector3.zero;
		int loop ;
		int oldPos = 0; //旧的分段点

		int dloop = 0; //出现在第几段
		AIDriver aid = null;
		MatchInfo mi = null;

		for (int i = 0; i < aiPointList.Count; i++)
		{
			loop = myCar.curLap ;
			aid = aiPointList[ i ].transform.root.GetComponent<AIDriver>();
            // The point's offset from the door its car last passed, kept so the car lands the same
            // distance beside the new door.
            move = currentMatchController.aiPointList[i].position - getDoor(aid.matchInfo.index).position;
			// Ends an active N2O boost so the moved car does not carry it to its new place.
			if(aid.isUsingN2O) aid.RushEnd();

			dloop = myCar.matchInfo.index+ 5 ;
			oldPos = dloop + i * 2;
			// An oldPos equal to doors.Length is not wrapped here; getDoor turns it into door 1.
			if (oldPos > doors.Length) {
				oldPos = 5 + i * 2;		
				loop += 1;
			}
			currentMatchController.aiPointList[ i ].position = getDoor(oldPos).position + move ;
            currentMatchController.aiPointList[i].rotation = getDoor(oldPos).rotation;

			mi = currentMatchController.aiPointList[ i ].GetComponent<MatchInfo>();
			// Index and lap are set directly because the move crosses no trigger.
			mi.index = oldPos;
			aid.curLap = loop;
            Debug.Log("    nexploop  ");
        }
        // Storing rank 1 means the player has to lose first place and take it back before the next
        // move.
        lastCurrentIdx = MatchInfo.CurrentIdx;
		conditionMethod = conditionCarLoop;
	}

	protected virtual void Update()
	{
		updateMatch();
	}

	/// <summary>
	/// One step per frame: conditionMethod runs first in every state, and then the current state's
	/// check may move on through ChangeState.
	/// </summary>
	protected virtual void updateMatch()
    {
		if(conditionMethod!=null) conditionMethod();
		// There is no state work before initFunc sets a state or after the race has ended.
		if (currentState == MatchState.MATCH_STATE_NONE || currentState == MatchState.MATCH_STATE_MATCH_END) 
			return;
		// This range check depends on MatchState declaring its values in race order.
		if (currentState>=MatchState.MATCH_STATE_PREMATCH && currentState <=MatchState.MATCH_STATE_POST_MATCH) {
			matchTime = Time.time - matchStartTime;
		}
		switch (currentState) {
			case MatchState.MATCH_STATE_NONE: 
                break;
			case MatchState.MATCH_STATE_INIT:
				ChangeState(MatchState.MATCH_STATE_PREMATCH);
				break;
			case MatchState.MATCH_STATE_PREMATCH:
				if(checkPreMatch()) {
					PreMatch_End();
					ChangeState(MatchState.MATCH_STATE_READY_ANIMATOR);
				}
				break;
			case MatchState.MATCH_STATE_READY_ANIMATOR:
				if (cameraAni == null)
                {
					ChangeState(MatchState.MATCH_STATE_READY_COUNTDOWN);
				}
				break;
			case MatchState.MATCH_STATE_READY_COUNTDOWN:
                if (ReadyCountdownUpdate())
                {
					ChangeState(MatchState.MATCH_STATE_MATCH);
				}
				break;
			case MatchState.MATCH_STATE_MATCH:
				if (MatchUpate())
				{
					ChangeState(MatchState.MATCH_STATE_POST_MATCH);
				}
				break;
			// POST_MATCH lasts a single frame.
			case MatchState.MATCH_STATE_POST_MATCH:
				ChangeState(MatchState.MATCH_STATE_MATCH_ANIM_END);
				break;
			case MatchState.MATCH_STATE_MATCH_ANIM_END:
				if(onAnimEnd!=null)
					onAnimEnd();
                break;
			case MatchState.MATCH_STATE_MATCH_END:
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Runs the new state's entry step once; READY_ANIMATOR has none. Entering MATCH ends the
	/// countdown first and then starts the race.
	/// </summary>
	public virtual void ChangeState(MatchState state)
	{
		lastTime = matchTime;
		currentState = state;
		switch (currentState) {
			case MatchState.MATCH_STATE_NONE:
				break;
			case MatchState.MATCH_STATE_INIT:
				Match_Init ();
				break;
			case MatchState.MATCH_STATE_PREMATCH:
				PreMatch_Start ();
				break;
			case MatchState.MATCH_STATE_READY_COUNTDOWN:
				showCountdownUI ();
				ReadyCountdown_Start ();
				break;
			case MatchState.MATCH_STATE_MATCH:
				ReadyCountdown_End ();
				Match_Start ();
				break;
			case MatchState.MATCH_STATE_POST_MATCH:
				Match_Post ();
				break;
			case MatchState.MATCH_STATE_MATCH_ANIM_END:
				Match_AnimEnd ();
				break;
			case MatchState.MATCH_STATE_MATCH_END:
				Match_End ();
				break;
			default:
				break;
		}
	}

	public virtual bool tryChangeState(MatchState state)
	{
		ChangeState(state);
		return true;
	}

	public float getMatchTime(){
		return matchTime - touchTime;
	}

	//添加比赛车辆的信息到比赛管理器，等待排序 
	public virtual void RegisterRaceCar(MatchInfo info, CarBase car, bool isPlayer = false)
	{
		// Duplicates are ignored, and myInfo is set only when the player's info is new, so
		// registering the player a second time changes nothing.
		if(!carBases.Contains(car))
		{
			carBases.Add(car);
		}
		if (!matchInfos.Contains (info)) {
			matchInfos.Add (info);
			if(isPlayer) myInfo = info;
			}
	}

	//取消注册车辆，结束比赛的时候使用，或者车辆被销毁
	public virtual void UnRegisterRaceCar(MatchInfo info, bool isPlayer = false)
	{
		// carBases keeps the car; only the ranking list drops it.
		if ( matchInfos.Contains(info) ) {
			matchInfos.Remove(info);
			if(isPlayer) myInfo = null;
		}
	}

	//使用插入排序实现对比赛信息的排序
	public virtual void SortRaceInfos()
	{
		// Sorts by descending raceValue. An entry moves up only past strictly smaller values, so
		// ties keep their order: [5, 12, 8] becomes [12, 8, 5].
		int count = matchInfos.Count;
		for( int i = 1 ; i < count ; i++ )
		{
			int j = i;
			MatchInfo tempInfo = matchInfos[j];

			while(j>0)
			{
				// CompareTo truncates the difference to an int, so values less than 1 apart, such
				// as 3.0 and 3.6, count as equal and do not swap.
				if( matchInfos[j-1].CompareTo( tempInfo ) < 0)
				{
					matchInfos[j] = matchInfos[j-1];
					j--;
				}
				else
				{
					break;
				}
			}
			matchInfos[j] = tempInfo;
                
		}
	}

	/// <summary>
	/// Gives a 1-based rank; a car that is not listed gets the last place number.
	/// </summary>
	public int getCurRanking(MatchInfo info) 
	{
        if(matchInfos.Contains(info))
		    return matchInfos.IndexOf(info)+1;

        return matchInfos.Count;
	}

    /// <summary>
    /// Looks at the last listed car: an AI car there is deactivated, removed from the ranking and
    /// reported as false, while a player car gives true.
    /// </summary>
    public bool isBehindIsPlayer()
    {
        MatchInfo mi = matchInfos[matchInfos.Count - 1];
        if (mi.gameObject.tag == "AI")
        {
            mi.gameObject.SetActive(false);
            matchInfos.Remove(mi);
            return false;
        }
        return true;
    }
	//得到自己的名次
	public int getCurrentIndex()
	{
            // MatchInfo.CurrentIdx reads this.
            if (matchInfos.Contains(myInfo))
			    return matchInfos.IndexOf(myInfo)+1;

        return matchInfos.Count;
	}

	/// <summary>
	/// Returns 0 when myInfo is not listed, unlike getCurrentIndex.
	/// </summary>
	public int getCurRanking()
	{
        return matchInfos.IndexOf(myInfo)+1;
	}

	public int getPlayerCount()
    {
		return matchInfos.Count;
    }

    /// <summary>
    /// Returns the car at list index rank minus 2, the one placed just ahead of the player: in 3rd
    /// place that is the 2nd place car, and it returns null when the player leads.
    /// </summary>
    public CarBase getBehind()
    {
        int idx = getCurRanking();
        idx--;
        if (idx == 0) return null;
        idx--;
        return matchInfos[idx].GetComponent<CarBase>(); ;
    }

    public int getMaxRanking()
    {
        return matchInfos.Count;
    }

    //定义赛车比赛过程中的各个阶段
    // MATCH_STATE_NONE 默认状态
    //MATCH_STATE_INIT 初始化
    // MATCH_STATE_PREMATCH 检查是否准备好进入比赛，是否所有车辆已经定位
    //MATCH_STATE_READY_COUNTDOWN 倒数计时
    // MATCH_STATE_MATCH 比赛中
    // MATCH_STATE_POST_MATCH 比赛结束，车辆滑行
    // MATCH_STATE_MATCH_ANIM_END 车辆滑行完成，播放动画
    //MATCH_STATE_MATCH_END 比赛结束
    #region 状态机全程定制函数

    protected virtual void Match_Init()
    {
        
    }

    /// <summary>
    /// Starts the clock that matchTime counts from.
    /// </summary>
    protected virtual void PreMatch_Start()
    {
        matchStartTime = Time.time;
        matchTime = 0;
    }

    // Runs when the prematch check passes, before the intro and countdown (a restart).
    protected virtual void PreMatch_End()
    {
    }

    protected virtual void showCountdownUI()
    {
    }

    /// <summary>
    /// Called on every unpaused countdown frame; in this class it always sets gameCarReady, so the
    /// check after it passes unless a subclass overrides it.
    /// </summary>
    protected virtual void startMatchUI()
    {
        Time.timeScale = 1;
        gameCarReady = true;
    }

    /// <summary>
    /// Shows 3 in the first second, 2 in the second and 1 in the third, then closes the display and
    /// sets isRacing; at 2.5 s it shows 1. Returns isRacing.
    /// </summary>
    protected virtual bool ReadyCountdownUpdate()
    {
		// While paused, countdownTime does not advance, so the count stops where it is.
		if (MatchManager.gamePause)
			return false;
        startMatchUI();
        if (!gameCarReady)
            return false;
        if (matchUI == null)
            matchUI = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
		countdownTime += Time.deltaTime;
		if (countdownTime <= 1) {
			matchUI.startJishi (3);
		}
		else if (countdownTime >1 && countdownTime <= 2) {
			matchUI.startJishi (2);
		}
		else if (countdownTime >2 && countdownTime <= 3) {
			matchUI.startJishi (1);
		}
		else if (countdownTime > 3)
        {
			matchUI.closeJishi ();
			isRacing = true;
		}
		return isRacing;
    }

    protected virtual void ReadyCountdown_Start()
    {
    }

    protected virtual void ReadyCountdown_End()
    {

    }

    /// <summary>
    /// Runs once when racing begins: music, engine loop, a fresh item bar and any buff bought for
    /// this race.
    /// </summary>
    protected virtual void Match_Start()
    {
		SoundController.instance.PlayBgmGuankaSound ();
		SoundController.instance.PlayEffectLoopSound ("engineSound2", true);
		startDelay = 0;
		NewMatchUI ui = UIManager.GetInstance ().getUI (PageType.match) as NewMatchUI;
		ui.resetAllItem ();
		ui.IsForbidden = true;
		isWangzheSq ();
    }

	/// <summary>
	/// Each buff flag is cleared when used, so it affects one race only. With both buffs, an
	/// acceleration of 10 becomes 40 and then 44, and top speed rises by a tenth.
	/// </summary>
	private void isWangzheSq(){
		if (GameFacadeManager.Instance.accelerateBuff)
		{
			myCar.m_accValue = myCar.m_accValue * 4f;
			GameFacadeManager.Instance.accelerateBuff = false;
			myCar.applyN2O(5f, 1.1f);
		}
		if (GameFacadeManager.Instance.speedBuff)
		{
			GameFacadeManager.Instance.speedBuff = false;
			myCar.maxSpeed = myCar.maxSpeed * 1.1f;
			myCar.m_accValue = myCar.m_accValue * 1.1f;
		}
	}

	/// <summary>
	/// Returns true on the frame the end check passes, switching the engine sound to its end
	/// status; otherwise it feeds the current and top speed to the engine sound.
	/// </summary>
	protected virtual bool MatchUpate()
	{
		if (checkMatchStatus()) {
			SoundController.instance.PlayEffectLoopSoundStatus (2,0,0);
			return true;
		}
		SoundController.instance.PlayEffectLoopSoundStatus (1,myCar.currentSpeed,myCar.maxSpeed);
		return false;
	}

	protected virtual void Match_Post()
	{
	}
        
    /// <summary>
    /// Non-PvP wins open the victory page and then the test drive offer; PvP wins open pvpvictory.
    /// Task and achievement counts are given only when that page is not already open.
    /// </summary>
    protected virtual void successEnd()
    {
        SoundController.instance.stopALlMusic();
        if (MatchManager.matchType != MatchType.JINJI_MATCH)
        {
            if (!UIManager.GetInstance().isExistPage(PageType.victory))
            {
                isRacing = false;
                gameOverPostFlag = true;
                if (gameOverPostFlag)
                {
                    cmpTask();
                    chanceChengjiu();
                }
                
                UIManager.GetInstance().getUI(PageType.victory);
            }

            if (Player.GetInstance().UserMod.equipParts.testCarID != -1)
            {
                // The trial car is cleared first so the offer shows once. The test drive count
                // 1 to 4 picks the page, and any other value opens none.
                Player.GetInstance().UserMod.equipParts.testCarID = -1;
                if (ConfigManager.GetInstance().shijiaNum == 1)
                {
                    if (!UIManager.GetInstance().isExistPage(PageType.shijia1))
                    {
                        UIManager.GetInstance().getUI(PageType.shijia1);
                        isTryCarOpen = true;
                    }
                }
                else if (ConfigManager.GetInstance().shijiaNum == 2)
                {
                    if (!UIManager.GetInstance().isExistPage(PageType.shijia2))
                    {
                        UIManager.GetInstance().getUI(PageType.shijia2);
                        isTryCarOpen = true;
                    }
                }
                else if (ConfigManager.GetInstance().shijiaNum == 3)
                {
                    if (!UIManager.GetInstance().isExistPage(PageType.shijia3))
                    {
                        UIManager.GetInstance().getUI(PageType.shijia3);
                        isTryCarOpen = true;
                    }
                }
                else if (ConfigManager.GetInstance().shijiaNum == 4)
                {
                    if (!UIManager.GetInstance().isExistPage(PageType.shijia4))
                    {
                        UIManager.GetInstance().getUI(PageType.shijia4);
                        isTryCarOpen = true;
                    }
                }

            }
        }
        else
        {
            if (!UIManager.GetInstance().isExistPage(PageType.pvpvictory))
            {
                isRacing = false;
                gameOverPostFlag = true;
                if (gameOverPostFlag)
                {
                    cmpTask();
                    chanceChengjiu();
                }

                UIManager.GetInstance().getUI(PageType.pvpvictory);
            }
        }
    }

    protected virtual void cmpTask()
    {

    }

    /// <summary>
    /// Feeds progress counts to cm.isChengjiuConditionFinish, adds one win to both win counters and
    /// checks them, then adds the mode's own counts through matchChengjiu.
    /// </summary>
    protected void chanceChengjiu()
    {
        cm.daibiMatchCurNum = cm.daibiMatchId;
        cm.isChengjiuConditionFinish(2,15,ConfigManager.GetInstance().finishlevel);
        cm.isChengjiuConditionFinish(2,33,ConfigManager.GetInstance().finishXiaohaoDaojuHistoryNum);
        cm.isChengjiuConditionFinish(1,33,ConfigManager.GetInstance().finishXiaohaoDaojuDayNum);
        cm.isChengjiuConditionFinish(2,29,ConfigManager.GetInstance().finishSpeedBoardHistoryNum);
        cm.isChengjiuConditionFinish(1,29,ConfigManager.GetInstance().finishSpeedBoardDayNum);
        cm.isChengjiuConditionFinish(2,9,ConfigManager.GetInstance().finishTreasureHistoryNum);
        cm.daibiWinNum+=1;
        cm.curDopeWinNum +=1;
        cm.isChengjiuConditionFinish(2,22,cm.curDopeWinNum);
        cm.isChengjiuConditionFinish(1,22,cm.daibiWinNum);
        matchChengjiu();
    }
	 
	/// <summary>
	/// Opens the fail page only on the first call, guarded by gameOverPostFlag.
	/// </summary>
	protected virtual void failEnd()
	{
        SoundController.instance.stopALlMusic();
		if (!gameOverPostFlag) {
			isRacing = false;
			gameOverPostFlag = true;
			gotoFailPage ();
		}
	}

    protected virtual void gotoFailPage()
    {
        if (!UIManager.GetInstance().isExistPage(PageType.fail))
        {
            UIManager.GetInstance().openUI(PageType.fail);
        }
    }

	/// <summary>
	/// Entered from resumeCamera or Match_AnimEnd; gameOver selects successEnd or failEnd.
	/// </summary>
	protected virtual void Match_End()
	{
		baowuCon.closeWupin();

        matchUI.gameObject.SetActive(false);
        if (gameOver)
            successEnd();
        else
        failEnd();
	} 

    // Carries the race on after time was added (the continue offer): like resetTime for a stopped
    // race, with the HUD and the track objects back as reset() gives them.
    protected void loadFirstMap()
    {
        resetTime();
        matchUI.gameObject.SetActive(true);
        baowuCon.openWupin();
    }

    /// <summary>
    /// Starts the ending pause: camera computing off, HUD, stop button and items closed, and
    /// stopCamera set to run each frame.
    /// </summary>
    private void toAnimEnd()
    {
        SkillManager.awayShiled = 0;
        carChangeStartTime = Time.time;
        CarCamera.Instance.isCompute = false;
        gameReadyAni = true;
        matchUI.gameObject.SetActive(false);
        onAnimEnd = stopCamera;
        matchUI.stopBtn.enabled = matchUI.stopBtn.isEnabled = false;
        baowuCon.closeWupin();
    }

    /// <summary>
    /// Lap races and races with recoinNum above 0 hide the AI cars and go through the camera steps;
    /// any other race ends at once.
    /// </summary>
    protected virtual void Match_AnimEnd()
    {
        if (recoinNum > 0 || MatchManager.matchType == MatchType.LAP_MATCH)
        {
            MatchInfo.hideAICar();
            toAnimEnd();
            return;
        }
        ChangeState(MatchState.MATCH_STATE_MATCH_END);
    }

    /// <summary>
    /// Waits more than 2 s from toAnimEnd, then turns camera computing back on and ends the race on
    /// the next frame through resumeCamera.
    /// </summary>
    private void stopCamera()
    {
        if (Time.time - carChangeStartTime > 2.0f)
        {
            CarCamera.Instance.isCompute = true;
            carChangeStartTime = Time.time;
            onAnimEnd = resumeCamera;
        }
    }

    private void resumeCamera()
    {
        ChangeState(MatchState.MATCH_STATE_MATCH_END);
    }

    #region 动画
    /// <summary>
    /// Loads the intro camera prefab from Resources and places it at the given object's origin,
    /// with no rotation and unit scale.
    /// </summary>
    protected virtual void startAniInit(GameObject global)
    {
        cameraAni = Instantiate(Resources.Load("CameraAniManager/CameraAniManager")) as GameObject;
        cameraAni.transform.parent = global.transform;
        cameraAni.transform.localPosition = Vector3.zero;
        cameraAni.transform.localRotation = Quaternion.identity;
        cameraAni.transform.localScale = Vector3.one;
    }
    #endregion

    #endregion
}

/// <summary>
/// Race progress of one car: track triggers feed it, and raceValue is the number SortRaceInfos
/// orders by. Its statics give other code the player's speed and rank and the race time.
/// </summary>
public class MatchInfo : MonoBehaviour {
    public CarBase car;
    public const int INVALID_RANKING = 9;
    /// <summary>
    /// Found by name in Start rather than taken from currentMatchController; while it is null, no
    /// sorting happens.
    /// </summary>
    public static MatchControllderBase match;
    public int ranking = INVALID_RANKING;
    public int laps = 1;
    public int path;
    public int index;
    public float raceValue;
    public int oldIndex;
    /// <summary>
    /// Count of the player car's backward trigger steps in a row.
    /// </summary>
    public float nt;
    /// <summary>
    /// Links itself to its car if none was assigned, and starts raceValue at the trigger index set
    /// on the object.
    /// </summary>
    void Start()
    {
        if (car == null)
        {
            car = GetComponent<CarBase>();
            car.matchInfo = this;
        }
        if (gameObject.CompareTag("Player"))
        {
            myMatchInfo = this;
        }
        if (MatchInfo.match == null)
        {
            GameObject matchGo = GameObject.Find("match");
            if (matchGo != null)
            {
                match = matchGo.GetComponent<MatchControllderBase>();
            }
        }
        raceValue = index;
    }

    /// <summary>
    /// Ignored until a controller exists. Stores the trigger's path and index, checks the player's
    /// direction, turns lap and index into raceValue and re-sorts the race.
    /// </summary>
    public void OnTrackTriggerTouched(int path , int index )
    {
            if (MatchControllderBase.currentMatchController != null) 
                {
                    this.path = path;
                    oldIndex = this.index;
                    this.index = index;
                    if (car is Car)
                {
                    // A lower index than the previous trigger means the player car went backward.
                    if (oldIndex > index)
                    {
                        ((Car)car).isForword = true;
                        nt++;
                        // From the fifth backward step in a row, every further backward step flips
                        // the car's facing, because the flip does not zero nt.
                        if (nt >= 5)
                        {
                            car.transform.forward = -car.transform.forward;
                        }
                    }
                    else
                    {
                        ((Car)car).isForword = false;
                        nt = 0;
                    }
                }
                    // Before lap 1, raceValue is just the trigger index; a player Car at lap -1
                    // during the race instead gets -1, is sorted and returns.
                    if (car.curLap < 1)
                    {
                        if (car.curLap == -1)
                        {
                        if (car is Car)
                        {
                            raceValue = -1;
                            if (match != null && !MatchControllderBase.currentMatchController.gameReadyAni&&!MatchControllderBase.currentMatchController.gameOverPostFlag)
                            {
                                match.SortRaceInfos();
                                return;
                            }
                        }
                        else
                            raceValue = 0;
                    }
                        raceValue = index;
                    }
                    else {
                        // For example, lap 2 with trackDistance 40 at index 7 gives 87.
                        raceValue = car.curLap * car.trackDistance + index;
                    }
                    if (match != null)
                    {
                        match.SortRaceInfos();
                    }
                }
    }

    /// <summary>
    /// Positive when this car is further along; casting throws if obj is not a MatchInfo.
    /// </summary>
    public virtual int CompareTo(object obj)
    {
        MatchInfo other = (MatchInfo)obj;
        return (int)(this.raceValue - other.raceValue);
    }


    #region for external interface

    /// <summary>
    /// Set by the Player-tagged car's Start; until then the accessors below return 0, false or
    /// null.
    /// </summary>
    public static MatchInfo myMatchInfo;
    public static float Speed
    {
        get
        {
            if (myMatchInfo != null)
            {
                return myMatchInfo.car.currentSpeed;
            }
            return 0;
        }
    }

    public static float RaceTime
    {
        get
        {
            if (match != null)
            {
                return match.getMatchTime();
            }
            return 0;
        }
    }

    public static bool IsInDrag
    {
        get
        {
            if (myMatchInfo != null)
            {
                return myMatchInfo.car.isInDrag;
            }
            return false;
        }
    }

    public static int CurrentIdx
    {
        get
        {
            if (match != null)
            {
                return match.getCurrentIndex();
            }
            return 0;
        }
    }

    /// <summary>
    /// idx is 0-based, with 0 the leader.
    /// </summary>
    public static MatchInfo GetMatchInfo(int idx)
    {
        if ( match != null && idx < match.matchInfos.Count )
        {
            return match.matchInfos[idx];
        }
        return null;
    }

    public static int PlayerCount
    {
        get
        {
            if (match != null)
            {
                return match.getMaxRanking();
            }
            return 0;
        }
    }

    /// <summary>
    /// Deactivates every listed car except the player's; they all stay in matchInfos.
    /// </summary>
    public static void hideAICar()
    {
        for (int i = 0; i < match.matchInfos.Count; i++)
        {
            if (match.matchInfos[i] != MatchInfo.myMatchInfo)
            {
                match.matchInfos[i].transform.gameObject.SetActive(false);
            }
        }
    }

    public static void PerformSkill(SkillType type)
    {
        if (myMatchInfo != null)
        {
            myMatchInfo.car.skillController.PeformSkill(type);
        }
    }

    #endregion
}

public class MatchLogic : MonoBehaviour {
    void Start()
    {
    }

    void Update()
    {
    }
}


	/// <summary>
	/// A singleton created on first use, holding the selected controller, one registered controller
	/// per MatchType and static race settings such as the PvP track.
	/// </summary>
	public class MatchManager
    {
        public static int pvpLevel;
        public static int pvpCarID;
        public static int playerLevel;
        public static int playerCarID;
        public static int pvpsaidao;
        private static MatchManager instance;
        public MatchControllderBase current;
        public static MatchType matchType;
        
        public Dictionary<MatchType, MatchControllderBase> matchDict = new Dictionary<MatchType,MatchControllderBase>();
        public static bool isAuto = true;
        public static MatchManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MatchManager();
                }
                return instance;
            }
        }

        public void readConfig()
        {
        }

        /// <summary>
        /// The first controller registered for a type is kept, and later ones are ignored.
        /// </summary>
        public void RegisterNewMatch(MatchControllderBase controller)
        {
            if ( !matchDict.ContainsKey(controller.matchType) )
            {
                matchDict.Add(controller.matchType, controller);
            }
        }

        public void UnRegisterMatch(MatchControllderBase controller)
        {
            if ( matchDict.ContainsKey(controller.matchType) )
            {
                matchDict.Remove(controller.matchType);
            }
        }

        /// <summary>
        /// An unregistered type leaves current unchanged.
        /// </summary>
        public void SelectCurrentMatch(MatchType type)
        {
            if (matchDict.ContainsKey(type))
            {
                current = matchDict[type];
            }
        }

        public MatchControllderBase GetCurrentMatch()
        {
            return current;
        }

        public void OnNotifyEndCurrentMatch( MatchControllderBase match )
        {
            if (current == match)
            {
                current = null;
            }
        }
		/// <summary>
		/// While true, the race countdown does not advance.
		/// </summary>
		public static bool gamePause = false;
    }
/// <summary>
/// A checkpoint collider that passes its path and index to the MatchInfo of the car entering it.
/// </summary>
public class MatchTrackTrigger : MonoBehaviour {

    public int path = 1;
    public int index;
    public MPTrackTriggerType type;
    public static int maxIndex = -1;
    public static List<MatchTrackTrigger> trackTriggerList;
    /// <summary>
    /// Maps a car's root transform to its CarBase; being static, it outlives a scene, which is why
    /// Init clears it.
    /// </summary>
    private static Dictionary<Transform, CarBase> carDict = new Dictionary<Transform, CarBase>();

    /// <summary>
    /// When no object named A_TrackTriggerRoot exists, maxIndex and the cache keep their earlier
    /// values.
    /// </summary>
    public static void Init()
    {
        GameObject triggerRoot = GameObject.Find("A_TrackTriggerRoot");
        if (triggerRoot == null)
        {
            return;
        }
        MatchTrackTrigger[] triggers = triggerRoot.GetComponentsInChildren<MatchTrackTrigger>();
        maxIndex = triggers.Length-1;
        carDict.Clear();
    }

    void OnTriggerEnter(Collider other)
    {
        // Child colliders are accepted, and the car is looked up on their root.
        if (other.CompareTag("Player") || other.CompareTag("AI"))
        {
            Transform root = other.transform.root;
            CarBase car = null;
            if (carDict.ContainsKey(root))
            {
                car = carDict[root];
            }
            else
            {
                car = root.GetComponent<CarBase>();
                if (car != null)
                {
                    carDict.Add(root, car);
                }
                else
                {
                    // Roots without a CarBase are not cached, so they are looked up again each
                    // time.
                    return;
                }
            }
            
            // Only Normal triggers count, and only for cars whose lap is above -1.
            if ( car != null &&  type == MPTrackTriggerType.Normal && car.matchInfo != null && car.curLap > -1)
            {
                car.matchInfo.OnTrackTriggerTouched(path, index);
            }
        }
    }
}
/// <summary>
/// Timed race mode: the race is lost when curTime passes the level time limit or isFailed is set.
/// </summary>
public class PaokuMatchManager : TimeMatchController
{
    protected override bool isFailue()
    {
        if (curTime > ModelTimer)
        {

            // gameOver false sends Match_End down the fail path.
            gameOver = false;
            return true;
        }

        if (isFailed) return isFailed;
        return false;
    }

    public override void reset()
    {
        base.reset();
        // Clearing isFailed keeps a resumed race from failing again on its next check.
        isFailed = false;
    }

    /// <summary>
    /// Runs after chanceChengjiu has already added one to both win counters, so a won race of this
    /// mode adds two to each; it also sets daibiMatchCurNum back to 0 after chanceChengjiu set it
    /// to daibiMatchId.
    /// </summary>
    protected override void matchChengjiu()
    {
        cm.daibiMatchCurNum = 0;
        cm.daibiWinNum += 1;
        cm.curDopeWinNum += 1;

        cm.isChengjiuConditionFinish(2, 21, cm.curDopeWinNum); 
        cm.isChengjiuConditionFinish(1, 21, cm.daibiWinNum);
    }
}
