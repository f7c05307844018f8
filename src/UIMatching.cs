/*
 * Drives the in-race HUD. Each frame it redraws the rank, timer and speed from MatchInfo. Its
 * buttons toggle pause, auto driving and input mode, fire the three skills or quit. openDestroyL
 * shows destroyed-car and coin counts from MatchManager for three seconds. Pause works through
 * Time.timeScale, which UICarPort's Start sets back to 1.
 */
using UnityEngine;
using System;

public class UIMatching : UIBase {

    public static UIMatching Instance;

    public UISprite CurRanking;
	public UISprite AllRanking;

	public UILabel Timer;
	public UILabel Distance;

	public UISprite Speed_100;
	public UISprite Speed_10;
	public UISprite Speed_1;

	public UIButton Skill01Btn;
	public UIButton Skill02Btn;
	public UIButton Skill03Btn;
    public UIButton PauseBtn;
    public UIButton czBtn;
    public UIButton autoBtn;
    private bool Pause = false;

    public UIButton quitBtn;

    public Car myCar;
    private UILabel czLab;
    private UILabel autoL;

    public UILabel killcarL;
    public UILabel selectCoinL;

    bool LastIsInDrag = false;

    protected override void Start()
    {
        // Instance is assigned in Start, so it is null for code that runs before this HUD starts.
        Instance = this;
        this.Refresh(null);

        UIEventListener.Get(autoBtn.gameObject).onClick = OnClickAutoBtn;
        UIEventListener.Get(PauseBtn.gameObject).onClick = OnPause;
        UIEventListener.Get(Skill02Btn.gameObject).onClick = OnClickSkill02Btn;
        UIEventListener.Get(Skill01Btn.gameObject).onClick = OnClickSkill01Btn;
        UIEventListener.Get(Skill03Btn.gameObject).onClick = this.OnClickSkill03Btn;
        UIEventListener.Get(quitBtn.gameObject).onClick = OnClickQuitBtn;
        UIEventListener.Get(czBtn.gameObject).onClick = OnClickCzBtn;

        this.killcarL.gameObject.SetActive(false);
        this.selectCoinL.gameObject.SetActive(false);
    }

    public void openDestroyL()
    {
        this.killcarL.gameObject.SetActive(true);
        this.selectCoinL.gameObject.SetActive(true);
        this.killcarL.text = "摧毁赛车 " + MatchManager.Instance.current.finishedBox + "辆!";
        this.selectCoinL.text = "收集金币 " + MatchManager.Instance.current.recoinNum;
        // closeL hides the labels after 3 seconds. Its CancelInvoke also drops any other pending
        // Invoke on this HUD, so a second call within that time is closed by the first timer.
        Invoke("closeL", 3);
    }

    public void closeL()
    {
        this.killcarL.gameObject.SetActive(false);
        this.selectCoinL.gameObject.SetActive(false);
        CancelInvoke();
    }

	protected override void Update()
    {
        UpdateRanking();
        UpdateTimer();
        UpdateSpeed();
    }

    void OnPause(GameObject go)
    {
        // A timeScale of 0 freezes everything scaled by Time.timeScale, and a second click
        // restores 1.
        this.Pause = !this.Pause;
        if (this.Pause)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    void OnClickAutoBtn(GameObject go)
    {
        // MatchManager.isAuto is static, so the choice is shared and outlives this HUD; the label
        // is fetched lazily on the first click.
        MatchManager.isAuto = !MatchManager.isAuto;
        if (autoL == null) autoL = autoBtn.GetComponentInChildren<UILabel>();
        if (MatchManager.isAuto)
        {
            autoL.text = "手动驾驶";
        }
        else
        {
            autoL.text = "自动驾驶";
        }
    }

    void OnClickSkill02Btn(GameObject go)
    {
        MatchInfo.PerformSkill(SkillType.SpeedUp);
    }

    void OnClickSkill01Btn(GameObject go)
    {
        MatchInfo.PerformSkill(SkillType.Thunder);
    }

    void OnClickSkill03Btn(GameObject go)
    {
        MatchInfo.PerformSkill(SkillType.Misslile);
    }

    void OnClickQuitBtn(GameObject go)
    {
        Debug.Log("quit demo");
        Application.Quit();
    }

    void OnClickCzBtn(GameObject go)
    {
        if (myCar == null)
        {
            myCar = MatchManager.Instance.current.myCar.GetComponent<Car>();
        }
        // The label gets the text for the mode before the switch. From NGUI it gets the first text
        // and input becomes Touch. From Touch it gets the second text and input becomes
        // Acceleration. From any other mode, input stays as it is and the label goes back to the
        // first text.
        string str = "重力";
        if(myCar.curInputType == InputType.Touch)
        {
            str = "触摸";
        }
        if(myCar.curInputType == InputType.NGUI)
        {
            myCar.curInputType = InputType.Touch;
        }
        else if(myCar.curInputType == InputType.Touch)
        {
            myCar.curInputType = InputType.Acceleration;
        }
        if (czLab == null) czLab = czBtn.GetComponentInChildren<UILabel>();
        czLab.text = str;
    }

    void UpdateRanking()
    {
        string str = MatchInfo.CurrentIdx.ToString();
        
        // The sprite is renamed and resized to 1.5 times its atlas size only when the rank
        // changes, not every frame.
        if (this.CurRanking.spriteName != str)
        {
            this.CurRanking.spriteName = str;
            UISpriteData data = this.CurRanking.atlas.GetSprite(str);
            if (data != null)
            {
                this.CurRanking.width = (int)(data.width * 1.5f);
                this.CurRanking.height = (int)(data.height * 1.5f);
            }
        }
        this.AllRanking.spriteName = MatchInfo.PlayerCount.ToString();
    }

    void UpdateTimer()
    {
        float time = MatchInfo.RaceTime;

        int m;
        int s;
        int ms;

        float temp = time;
        // Splits seconds into minutes, seconds and sixtieths of a second. For example, 75.5 gives
        // m 1, s 15 and ms 30, shown as 01'15'30.
        m = (int)(temp / 60);
        temp = temp - m * 60;
        s = (int)temp;
        temp = temp - s;
        ms = (int)(temp * 60);

        this.Timer.text = String.Format("{0:d2}'{1:d2}'{2:d2}", m, s, ms);
    }

    void UpdateSpeed()
    {
        // The shown value is twice MatchInfo.Speed, truncated to an int.
        int speed = (int)(MatchInfo.Speed * 2.0f);

        // Leading zero digits are hidden, so 7 shows one digit, 57 shows two and 257 shows three.
        if (speed < 100)
        {
            this.Speed_100.enabled = false;

            if (speed < 10)
            {
                this.Speed_10.enabled = false;
            }
            else
            {
                this.Speed_10.enabled = true;
            }
        }
        else
        {
            this.Speed_100.enabled = true;
            this.Speed_10.enabled = true;
        }

        // Digits are split by place value, so 257 gives 2, 5 and 7, and each digit is used as a
        // sprite name.
        int speed_100 = speed / 100;
        int speed_10 = (speed - speed_100 * 100) / 10;
        int speed_1 = speed - speed_100 * 100 - speed_10 * 10;

        this.Speed_100.spriteName = speed_100.ToString();
        this.Speed_10.spriteName = speed_10.ToString();
        this.Speed_1.spriteName = speed_1.ToString();

        // Colors are set only when IsInDrag changes: red while in drag, white otherwise.
        if (LastIsInDrag != MatchInfo.IsInDrag)
        {
            if (MatchInfo.IsInDrag == true)
            {
                this.Speed_100.color = Color.red;
                this.Speed_10.color = Color.red;
                this.Speed_1.color = Color.red;
            }
            else
            {
                this.Speed_100.color = Color.white;
                this.Speed_10.color = Color.white;
                this.Speed_1.color = Color.white;
            }
            LastIsInDrag = MatchInfo.IsInDrag;
        }
    } 
}
