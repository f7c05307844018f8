/*
 * Drives the in-race HUD. It wires the skill, pause and Escape inputs, and each frame it runs a
 * mode-specific updater that refreshes the timer, speed readout, rank and lap labels. Start fills
 * the labels for the current MatchManager.matchType and points exec at idle. Once the match
 * controller reports racing, idle swaps exec for that mode's updater, and Update keeps calling it
 * while the game is unpaused and no game-over is posted. Skill buttons spend an item count held in
 * ConfigManager, then drain a cooldown sprite in updateCDSkill. Other code calls the tip, kill and
 * countdown methods to show short overlays, which hide themselves through Invoke.
 */
using UnityEngine;
using System;
using System.IO;

public class NewMatchUI : UIBase {

    public TweenScale tipTweenScale;
    public UILabel tipL;
    public UILabel yindaoL;
    private TweenScale tweenTipScale;
    private TweenPosition tweenTipPos;
    public UIButton stopBtn;

    /// <summary>
    /// Countdown number last shown by startJishi. It is set to -1 by closeJishi, and startJishi
    /// uses it to skip repeated calls with the same number.
    /// </summary>
    private int lastJishi;

    private float moniSteer;

    public UIButton skill1Btn;
    public UIButton skill2Btn;
    public UIButton skill3Btn;

    public UILabel kmL;
    public UILabel timeL;

    /// <summary>
    /// Remaining time for count-down modes, written by UpdateTimer as ModelTimer minus tmpT and
    /// clamped at 0.
    /// </summary>
    public float time = -1;
    public UILabel levelL;
    public UILabel rankL;
    public UILabel lapL;
    public UILabel coinL;

    public UILabel rankNumL;
    public UILabel quanNum1L;
    public UILabel quanNum2L;
    public UILabel coinNumL;

    public GameObject jishiObj;
    public GameObject killrootobj;
    public UIProgressBar kmBar;
    public UISprite daojishiSP;
    public UILabel item1L;
    public UILabel item2L;
    public UILabel item3L;
    public UIButton leftArrow;
    public UIButton rightArrow;
    private Car mycar;

    private int touchType = 1; //1 摇杆 2 重力
    private bool isCd1 = false;
    private bool isCd2 = false;
    private bool isCd3 = false;

    /// <summary>
    /// Cooldown overlays for skills 1 to 3 at indexes 0 to 2. startCD fills one to 1 and
    /// updateCDSkill drains it.
    /// </summary>
    public UISprite[] cdArr;

    /// <summary>
    /// Field initializer, so the level config is read from ConfigManager.currLevel when the
    /// component is constructed, not when Start runs.
    /// </summary>
    private LevelConfig config = ConfigManager.GetInstance()._levelsCfgs.GetCfg(ConfigManager.GetInstance().currLevel);

    /// <summary>
    /// Elapsed race time for the JINJI and LAP modes, where UpdateTimer adds Time.deltaTime every
    /// racing frame. In the other modes it is subtracted from ModelTimer.
    /// </summary>
    public float tmpT = 0;

    /// <summary>
    /// kmT is the Time.time of the last jitter refresh in UpdateSpeed, and kmV is the jitter added
    /// to the readout at top speed.
    /// </summary>
    public float kmT = 0;
    public float kmV = 0;
    /// <summary>
    /// Last drag state seen by UpdateSpeed, so the speed label is recoloured only when
    /// MatchInfo.IsInDrag changes.
    /// </summary>
    private bool LastIsInDrag;

    private bool isForbidden = true;
    /// <summary>
    /// The setter enables all three skill buttons when given true and disables them when given
    /// false, through both isEnabled and the component's enabled flag.
    /// </summary>
    public bool IsForbidden {
        get { return isForbidden; }
        set {
            isForbidden = value;
            skill1Btn.isEnabled = isForbidden;
            skill2Btn.isEnabled = isForbidden;
            skill3Btn.isEnabled = isForbidden;
            skill1Btn.enabled = isForbidden;
            skill2Btn.enabled = isForbidden;
            skill3Btn.enabled = isForbidden;
        }
    }

    /// <summary>
    /// Start runs the setup in this order: find the car, bind buttons, fill the mode labels, then
    /// apply the input mode. qiehuan and chanceShoudong dereference mycar, so the car lookup must
    /// come first.
    /// </summary>
    protected override void Start() {
        isJishi = false;
        // Falls back to the scene object named "Player(Clone)" when no car has been assigned. The
        // lookup throws if that object or its Car component is absent.
        if(mycar == null) {
            mycar = GameObject.Find("Player(Clone)").GetComponent<Car>();
        }
        UIEventListener.Get(skill1Btn.gameObject).onClick = OnClickSkill01Btn;
        UIEventListener.Get(skill2Btn.gameObject).onClick = OnClickSkill02Btn;
        UIEventListener.Get(skill3Btn.gameObject).onClick = OnClickSkill03Btn;

        UIEventListener.Get(stopBtn.gameObject).onClick = stopDown;

        UpdateLap();

        // Only the first matching branch runs, so each mode gets one set of initial rank and lap
        // labels. The kill mode shows its star1num target beside a kill count starting at 0.
        if(MatchManager.matchType == MatchType.JINJI_MATCH) {
            rankNumL.text = "2/2";
            rankL.text = "排名";
        }else if(MatchManager.matchType == MatchType.LAP_MATCH) {
            rankNumL.text = "8/8";
            rankL.text = "排名";
        }else if(MatchManager.matchType == MatchType.KILL_MATCH) {
            rankNumL.text = rankL.text = string.Empty;
            lapL.text = "击毁数";
            quanNum1L.text = config.star1num.ToString();
            quanNum2L.text = "0";
        } else if(MatchManager.matchType == MatchType.GOLD_MATCH) {
            rankNumL.text = rankL.text = string.Empty;

        } else if(MatchManager.matchType == MatchType.JINJI_MATCH) {
            levelL.text = "挑 战";
        } else if(MatchManager.matchType == MatchType.TAOTAI_MATCH) {
            rankNumL.text = rankL.text = string.Empty;
            lapL.text = "淘汰数";

            // Elimination mode shows the player count in both counters. UpdateTaotaiRanking then
            // rewrites them while racing.
            quanNum1L.text = quanNum2L.text = MatchInfo.PlayerCount.ToString();
        }

        if(GameFacadeManager.istouchGame) {
            touchType = 1;
        } else {
            touchType = 2;
        }
        // Applies the chosen input: touch (1) shows the steering arrows, and gravity (2) hides
        // them.
        qiehuan();

        // Passing false disables all three skill buttons at race start.
        IsForbidden = false;
        resetAllItem();

        timeL.text = "00 :00 :00";
        if(GameFacadeManager.isGuide) {
            levelL.text = string.Empty;
        } else {
            levelL.text = "第" + config.ID + "关";
        }

        kmBar.value = 0;
        kmL.text = 0.ToString();
        // exec starts as idle, which only selects the real per-mode updater once the race is
        // running.
        exec = idle;

        // On the very first match, the flag is set to 1 and the pause button is disabled, so that
        // match cannot be paused from the HUD.
        if(ConfigManager.GetInstance().firstMatch == 0) {
            ConfigManager.GetInstance().firstMatch = 1;
            stopBtn.isEnabled = false;
            stopBtn.enabled = false;
        }

        // When audio is off, disables the AudioSource on the object named "Camera" if both exist.
        if(GameFacadeManager.Instance.IsCloseAudio) {
            GameObject cameraObj = GameObject.Find("Camera");
            if(cameraObj != null) {
                AudioSource audios = cameraObj.GetComponent<AudioSource>();
                if(audios != null) {
                    audios.enabled = false;
                }
            }
        }
        // Starts the jitter clock, so the first kmV refresh comes 0.1 s after Start.
        kmT = Time.time;
    }

    /// <summary>
    /// Each skill is gated by its cooldown flag and starts its cooldown when used.
    /// </summary>
    public void OnClickSkill01Btn(GameObject go) {
        if(!MatchControllderBase.currentMatchController.isRacing) {
            return;
        }
        if(isCd1) {
            return;
        }
        // useItem returns false when the slot shows "+" and opens the item shop instead. In that
        // case no skill fires and no cooldown starts.
        if(useItem(item1L, 1)) {
            MatchInfo.PerformSkill(SkillType.SpeedUp);
            ConfigManager.GetInstance().finishXiaohaoDaojuDayNum ++;
            ConfigManager.GetInstance().finishXiaohaoDaojuHistoryNum ++;
            startCD(1);
        }
    }
    public void OnClickSkill02Btn(GameObject go) {

        if(!MatchControllderBase.currentMatchController.isRacing) {
            return;
        }
        if(isCd2) {
            return;
        }
        if(useItem(item2L, 2)) {
            MatchInfo.PerformSkill(SkillType.Shield);
            ConfigManager.GetInstance().finishXiaohaoDaojuDayNum ++;
            ConfigManager.GetInstance().finishXiaohaoDaojuHistoryNum ++;
            startCD(2);
        }
    }
    public void OnClickSkill03Btn(GameObject go) {
        if(!MatchControllderBase.currentMatchController.isRacing) {
            return;
        }
        if(isCd3) {
            return;
        }
        if(useItem(item3L, 3)) {
            MatchInfo.PerformSkill(SkillType.Thunder);
            ConfigManager.GetInstance().finishXiaohaoDaojuDayNum ++;
            ConfigManager.GetInstance().finishXiaohaoDaojuHistoryNum ++;
            startCD(3);
        }
    }

    /// <summary>
    /// Maps touchType to the car's input source and the arrow visibility. Any value other than 1 or
    /// 2 changes nothing.
    /// </summary>
    private void qiehuan() {

        if(touchType == 1) {
            chanceShoudong(true);
            mycar.curInputType = InputType.Touch;
        } else if(touchType == 2) {
            chanceShoudong(false);
            mycar.curInputType = InputType.Acceleration;
        }
    }

    /// <summary>
    /// Sets the global pause flag, which stops Update from running exec and the cooldowns, then
    /// opens the match settings page.
    /// </summary>
    public void stopDown(GameObject go) {
        MatchManager.gamePause = true;

        UIManager.GetInstance().openUI(PageType.matchsz);
    }

    /// <summary>
    /// A label of "+" marks an empty slot, as written by chanceItemLabel when the count is 0.
    /// Otherwise -1 is assigned to the matching ConfigManager slot, and the label is redrawn from
    /// whatever that slot then reads back.
    /// </summary>
    private bool useItem(UILabel item, int n) {
        if(item.text == "+") {
            DaojuUI dj = (DaojuUI)UIManager.GetInstance().openUI(PageType.daoju);
            dj.open(n);
            return false;
        }
        switch(n) {
            case 1: ConfigManager.GetInstance().currItem1 = -1;
                chanceItemLabel(item, ConfigManager.GetInstance().currItem1);
                break;
            case 2: ConfigManager.GetInstance().currItem2 = -1;
                chanceItemLabel(item, ConfigManager.GetInstance().currItem2);
                break;
            case 3: ConfigManager.GetInstance().currItem3 = -1;
                chanceItemLabel(item, ConfigManager.GetInstance().currItem3);
                break;
        }
        return true;
    }

    /// <summary>
    /// Hiding the arrows for gravity input also writes moniSteer into the car's InputSteer, so any
    /// steer value left by the arrows does not carry over.
    /// </summary>
    public void chanceShoudong(bool isS) {

        if(isS) {
            leftArrow.gameObject.SetActive(true);
            rightArrow.gameObject.SetActive(true);
        } else {
            leftArrow.gameObject.SetActive(false);
            rightArrow.gameObject.SetActive(false);

            mycar.InputSteer = moniSteer;
        }
    }

    /// <summary>
    /// Starts one skill's cooldown: the button stops reacting, its overlay is set full and the flag
    /// blocks OnClickSkill0N until updateCDSkill clears it.
    /// </summary>
    private void startCD(int n) {
        if(n == 1) {
            skill1Btn.enabled = false;
            cdArr[0].fillAmount = 1;
            isCd1 = true;
        } else if(n == 2) {
            skill2Btn.enabled = false;
            cdArr[1].fillAmount = 1;
            isCd2 = true;
        } else if(n == 3) {
            skill3Btn.enabled = false;
            cdArr[2].fillAmount = 1;
            isCd3 = true;
        }
    }



    /// <summary>
    /// Parses the label as an integer and decrements it. Below zero, the label is pinned at "0",
    /// the item shop opens for slot n and false is returned. For example, "1" becomes "0" and
    /// returns true, while "0" stays "0" and opens the shop.
    /// </summary>
    private bool usePVPItem(UILabel item, int n) {
        int num = int.Parse(item.text);
        num--;
        if(num < 0) {
            num = 0;
            item.text = num.ToString();
            DaojuUI dj = (DaojuUI)UIManager.GetInstance().openUI(PageType.daoju);
            dj.open(n);
            return false;
        }
        item.text = num.ToString();
        return true;
    }

    public void resetAllItem() {
        resetItem();
    }

    public void resetItem() {
        int i = ConfigManager.GetInstance().currItem1;
        int j = ConfigManager.GetInstance().currItem2;
        int k = ConfigManager.GetInstance().currItem3;

        chanceItemLabel(item1L, i);
        chanceItemLabel(item2L, j);
        chanceItemLabel(item3L, k);
    }

    /// <summary>
    /// Count 0 draws a large red "+" with an outline, which useItem treats as an empty slot. Any
    /// other count is drawn as its number in white without an effect.
    /// </summary>
    public void chanceItemLabel(UILabel itemL, int r) {
        if(r == 0) {
            itemL.text = "+";
            itemL.color = Color.red;
            itemL.fontSize = 45;
            itemL.effectStyle = UILabel.Effect.Outline;
            itemL.effectColor = Color.red;
        } else {
            itemL.text = r.ToString();
            itemL.color = Color.white;
            itemL.fontSize = 35;
            itemL.effectStyle = UILabel.Effect.None;
            itemL.effectColor = Color.red;
        }
    }

    /// <summary>
    /// Called every unpaused frame and drains each active overlay by 0.01. A full cooldown
    /// therefore takes about 100 unpaused frames, from 1 down to 0, before the button is enabled
    /// and the flag cleared.
    /// </summary>
    public void updateCDSkill() {
        if(isCd1) {
            cdArr[0].fillAmount -= 0.01f;
            if(cdArr[0].fillAmount == 0) {
                skill1Btn.enabled = true;
                isCd1 = false;
            }
        }
        if(isCd2) {
            cdArr[1].fillAmount -= 0.01f;
            if(cdArr[1].fillAmount == 0) {
                skill2Btn.enabled = true;
                isCd2 = false;
            }
        }
        if(isCd3) {
            cdArr[2].fillAmount -= 0.01f;
            if(cdArr[2].fillAmount == 0) {
                skill3Btn.enabled = true;
                isCd3 = false;
            }
        }
    }

    /// <summary>
    /// Shows the kill panel and restarts its position and scale tweens from their start.
    /// </summary>
    public void openKillLab(string U, string l) {
        killrootobj.SetActive(true);
        ccarL.text = U;
        killcarL.text = l;
        killPos.enabled = true;
        killPos.ResetToBeginning();
        killScale.enabled = true;
        killScale.ResetToBeginning();
        // Hides the panel after 1 s, as openTipLab does.
        Invoke("closeTipLab", 1.0f);
    }

    /// <summary>
    /// Same panel as openKillLab, but without tweens: the scale is set straight to one and the
    /// panel hides after 1 s.
    /// </summary>
    public void openTipLab(string U, string l) {
        killrootobj.SetActive(true);
        ccarL.text = U;
        killcarL.text = l;
        killrootobj.transform.localScale = Vector3.one;
        Invoke("closeTipLab", 1.0f);
    }
    /// <summary>
    /// Shows the panel without scheduling a close. UpdateTimer calls it each frame during the last
    /// 5 s of elimination mode, and calls closeTipLab once time is above 5 s.
    /// </summary>
    public void setTipLab(string U, string l) {
        killrootobj.SetActive(true);
        ccarL.text = U;
        killcarL.text = l;
    }

    /// <summary>
    /// Resets both label colours to white before hiding, so a colour set by a caller does not
    /// persist to the next tip.
    /// </summary>
    private void closeTipLab() {
        ccarL.color = Color.white;
        killcarL.color = Color.white;
        killrootobj.SetActive(false);
    }

    /// <summary>
    /// Shows tipL with its scale tween restarted and hides it 1.5 s later through Invoke.
    /// </summary>
    public void setTip1Lab(string L) {
        tipL.text = L;
        tipL.gameObject.SetActive(true);
        tipTweenScale.ResetToBeginning();
        tipTweenScale.enabled = true;

        Invoke("closeTip1Lab", 1.5f);
    }

    public void closeTip1Lab() {
        tipL.gameObject.SetActive(false);
    }

    public GameObject y1;
    public GameObject y2;
    public GameObject y3;
    public GameObject y4;


    public UILabel killcarL;
    public UILabel ccarL;
    public TweenScale killScale;
    public TweenPosition killPos;

    /// <summary>
    /// exec holds the per-frame updater chosen by idle. szui caches the settings page so Escape and
    /// app pause do not open it twice.
    /// </summary>
    private delegate void matchExcec();
    private matchExcec exec;
    private MatchSzUI szui;
    /// <summary>
    /// When the application pauses, the match settings page opens unless the cached one is already
    /// open.
    /// </summary>
    private void OnApplicationPause() {
        if(szui == null || (szui != null && !szui.isOpen)) {
            szui = UIManager.GetInstance().openUI(PageType.matchsz) as MatchSzUI;
        }
    }
    private void idle() {
        // Selects the updater once, on the first racing frame. Time, parkour, gold and add-time
        // modes share UpdateTimeMatch, elimination gets UpdateTaotaiMatch, lap and JINJI get
        // UpdateLapMatch, and kill gets UpdateKillMatch. Any other mode leaves exec as idle.
        if(MatchControllderBase.currentMatchController != null && MatchControllderBase.currentMatchController.isRacing) {
            if(MatchManager.matchType == MatchType.TIME_MATCH || MatchManager.matchType == MatchType.PAOKU_MATCH
                || MatchManager.matchType == MatchType.GOLD_MATCH|| MatchManager.matchType == MatchType.ADDTIME_MATCH) {
                exec = UpdateTimeMatch;
            } else if(MatchManager.matchType == MatchType.TAOTAI_MATCH) {
                exec = UpdateTaotaiMatch;
            } else if(MatchManager.matchType == MatchType.LAP_MATCH 
                || MatchManager.matchType == MatchType.JINJI_MATCH|| MatchManager.matchType == MatchType.TAOTAI_MATCH) {
                exec = UpdateLapMatch;
            } else if(MatchManager.matchType == MatchType.KILL_MATCH) {
                exec = UpdateKillMatch;
            }
        }
    }

    private void UpdateKillMatch() {
        UpdateTimer(timeL);
        UpdateSpeed(kmL);
    }
    private void UpdateLapMatch() {

        UpdateTimer(timeL);

        UpdateSpeed(kmL);

        UpdateRanking();
        UpdateLap();
    }

    private void UpdateTimeMatch() {
        UpdateTimer(timeL);
        UpdateSpeed(kmL);
    }

    private void UpdateTaotaiMatch() {
        UpdateTimer(timeL);

        UpdateSpeed(kmL);

        UpdateTaotaiRanking();
    }

    /// <summary>
    /// Formats the clock as three two-digit fields. For example, T = 75.5 gives minute 1, leaves
    /// 15.5, gives second 15, leaves 0.5, and gives a third field of 30. The third field is the
    /// fraction times 60, so it runs 0 to 59.
    /// </summary>
    private void UpdateTimer(UILabel t) {
        if(!MatchControllderBase.currentMatchController.isRacing) {
            return;
        }
        int minute;
        int second;
        int millisecond;

        float T = 0;
        // JINJI and LAP count up from tmpT. All other modes count down from ModelTimer and never
        // go below 0.
        if(MatchManager.matchType == MatchType.JINJI_MATCH || MatchManager.matchType == MatchType.LAP_MATCH) {
            tmpT += Time.deltaTime;
            T = tmpT;
        }
        else {
            time = MatchControllderBase.currentMatchController.ModelTimer - tmpT;
            if(time < 0) {
                time = 0;
            }
            T = time;
            if(T < 5) {
                if(MatchManager.matchType == MatchType.TAOTAI_MATCH) {
                    setTipLab("剩余", ((int)T).ToString());
                }
            } else {
                if(MatchManager.matchType == MatchType.TAOTAI_MATCH) {
                    closeTipLab();
                }
                t.color = Color.white;
            }
        }
        minute = (int)(T / 60);
        T -= minute * 60;
        second = (int)T;
        T -= second;
        millisecond = (int)(T * 60);

        // In add-time mode, the label is not written before the first lap starts (curLap -1), so
        // it keeps its last text.
        if(mycar.curLap == -1 && MatchManager.matchType == MatchType.ADDTIME_MATCH) {
            t.color = Color.white;
            return;
        }
        t.text = string.Format("{0:d2}:{1:d2}:{2:d2}", minute, second, millisecond);

    }
    /// <summary>
    /// The readout is MatchInfo.Speed times 7.3, truncated. For example, Speed 50 gives 365 and a
    /// bar value of 365 / 550, about 0.66.
    /// </summary>
    private void UpdateSpeed(UILabel kL) {
        int currentkm = (int)(MatchInfo.Speed * 7.3f);

        // A new jitter value is drawn at most every 0.1 s. The int overload of Random.Range
        // excludes the upper bound, so kmV is -2, -1, 0 or 1.
        if(Time.time - kmT > 0.1f) {
            kmT = Time.time;
            kmV = UnityEngine.Random.Range(-2, 2);
        }

        // Only at exactly maxSpeed does the readout switch to maxSpeed times 7.3 plus the jitter,
        // so a pinned top speed still flickers by a few units.
        if(mycar.currentSpeed == mycar.maxSpeed) {
            currentkm = (int)(mycar.maxSpeed * 7.3f + kmV);
        }

        kL.text = currentkm.ToString();
        kmBar.value = (float)currentkm / 550;

        // The label turns red while MatchInfo.IsInDrag is true and yellow after it turns false.
        // Since LastIsInDrag starts false, the colour is left alone until drag first turns true.
        if(LastIsInDrag != MatchInfo.IsInDrag) {
            if(MatchInfo.IsInDrag) {
                kL.color = Color.red;
            } else {
                kL.color = Color.yellow;
            }
            LastIsInDrag = MatchInfo.IsInDrag;
        }
    }

    private void UpdateRanking() {
        string CI = MatchInfo.CurrentIdx.ToString();
        string PC = MatchInfo.PlayerCount.ToString();

        // Rank text is written only once the car has started a lap (curLap above -1).
        if(mycar.curLap > -1) {
            rankNumL.text = CI + "/" + PC;
        }

    }

    private void UpdateTaotaiRanking() {
        if(mycar != null) {
            if(mycar.curLap > -1) {
                string CI = MatchInfo.CurrentIdx.ToString();
                string PC = MatchInfo.PlayerCount.ToString();

                // In elimination mode, the first counter shows the player count and the second
                // shows the current index.
                quanNum1L.text = PC;
                quanNum2L.text = CI;

            }
        }

    }

    /// <summary>
    /// The shown lap is curLap + 1, with -1 mapped to 1 and values capped at finishLapNum. For
    /// example, with finishLapNum 3, curLap -1 shows 1 and curLap 5 shows 3.
    /// </summary>
    private void UpdateLap() {
        if(MatchControllderBase.currentMatchController != null && MatchControllderBase.currentMatchController.myCar != null) {
            int F = MatchControllderBase.currentMatchController.myCar.curLap + 1;
            if(F == 0) {
                F = 1;
            }
            if(F > config.finishLapNum) {
                F = config.finishLapNum;
            }
            // JINJI shows the lap over a fixed 1. Add-time mode hides the rank labels and shows a
            // fixed "1" over "3". Every other mode shows the lap over finishLapNum.
            if(MatchManager.matchType == MatchType.JINJI_MATCH) {
                quanNum1L.text = F.ToString();
                quanNum2L.text = 1.ToString();
            } else if(MatchManager.matchType == MatchType.ADDTIME_MATCH){
                rankNumL.text = string.Empty;
                rankL.text = string.Empty;
                rankNumL.gameObject.SetActive(false);
                rankL.gameObject.SetActive(false);
                quanNum1L.text = "1";
                quanNum2L.text = "3";
            } else {
                quanNum1L.text = F.ToString();
                quanNum2L.text = config.finishLapNum.ToString();
            }
        }
    }

    /// <summary>
    /// While unpaused, the per-mode updater runs only during racing before game-over, but cooldowns
    /// keep draining even outside racing.
    /// </summary>
    protected override void Update() {
        if(!MatchManager.gamePause) {
            if(!MatchControllderBase.currentMatchController.gameOverPostFlag && MatchControllderBase.currentMatchController.isRacing) {
                exec();
            }
            updateCDSkill();
        }
        // Escape during the race first closes any open popup recorded in popbase and restores
        // Time.timeScale to 1 if it was 0. With no popup open, it opens the settings page unless
        // the cached one is already open.
        if(Input.GetKeyDown(KeyCode.Escape) && MatchControllderBase.currentMatchController.isRacing && !MatchControllderBase.currentMatchController.gameOverPostFlag) {
            if(GameFacadeManager.Instance.popbase != null && GameFacadeManager.Instance.popbase.isOpen) {
                GameFacadeManager.Instance.popbase.Exit();
                GameFacadeManager.Instance.popbase = null;
                if(Time.timeScale == 0) {
                    Time.timeScale = 1;
                }
            } else {
                if(szui == null || (szui != null && !szui.isOpen)) {
                    szui = UIManager.GetInstance().openUI(PageType.matchsz) as MatchSzUI;
                }
            }
        }
    }


    public void openLap(string lap) {
    }

    /// <summary>
    /// Rewrites the item labels as raw counts, without the "+" styling that chanceItemLabel gives a
    /// count of 0.
    /// </summary>
    public override void Refresh(object refreshData) {
        transform.localPosition = Vector3.zero;
        isOpen = true;
        killrootobj.SetActive(false);
        item1L.text = ConfigManager.GetInstance().currItem1.ToString();
        item2L.text = ConfigManager.GetInstance().currItem2.ToString();
        item3L.text = ConfigManager.GetInstance().currItem3.ToString();
    }
    public static bool isJishi = false;
    /// <summary>
    /// Ignores a repeat of the current number, so the tick sound plays once per number. The sprite
    /// name is built by appending L to a fixed prefix.
    /// </summary>
    public void startJishi(int L) {
        if(L == lastJishi) {
            return;
        }
        isJishi = true;
        lastJishi = L;
        SoundController.instance.PlayEffectSound("U09-MatchCountDown1", false);
        jishiObj.gameObject.SetActive(true);
        daojishiSP.spriteName = "tuitusaiyouxizhong_" + L;
    }

    /// <summary>
    /// lastJishi is -1 after a close, so repeated calls don't replay the "go" sound.
    /// </summary>
    public void closeJishi() {
        if(lastJishi == -1) {
            return;
        }
        isJishi = false;
        lastJishi = -1;
        SoundController.instance.PlayEffectSound("U09-MatchCountDowngo", false);
        jishiObj.SetActive(false);
    }
}
