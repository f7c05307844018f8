/*
 * Drives three per-frame jobs from Update: the new-player tutorial, pages opened at a clock time,
 * and a queue of pop-up pages. taskExec and cjExec each hold the step to run this frame, and a
 * step hands over by assigning the next one, with idle as the do-nothing step. The tutorial steps
 * share stepTime and reset it when handing over, so each wait counts from its own start. Button
 * steps set Time.timeScale to 0, swap in idle and hook a skill button; the hook performs the
 * skill, restores the normal handler and resumes time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class TaskManager : MonoBehaviour {

    public delegate void TaskMethod();
    private static TaskManager mInstance;
    /// <summary>
    /// True only while the tutorial has paused the game to wait for a button press.
    /// </summary>
    public bool isStop = false;
    public TasksConfig tasksConfig;
    public TaskMethod taskExec;
    public TaskMethod cjExec;
    /// <summary>
    /// Pages opened at a clock time; each is removed once it fires, so it opens once per run.
    /// </summary>
    public List<PageConfig> timeTask = new List<PageConfig>();
    /// <summary>
    /// Searched by chengjiuFinishExec; entries stay in the list, so the same id finishing again
    /// queues its pages again.
    /// </summary>
    public List<PageConfig> chengjiuTask = new List<PageConfig>();
    /// <summary>
    /// Pages waiting to open; being a stack, the page queued last opens first.
    /// </summary>
    private Stack<PageConfig> tmpCjTask = new Stack<PageConfig>();
    public int cindex;
    /// <summary>
    /// Seconds spent in the current tutorial step, shared by all steps.
    /// </summary>
    public float stepTime;
    private float cjStepTime;
    private Yindao guideUI;
    private NewMatchUI matchUI;
    private DateTime dt;
    private string currTime;
    private PageConfig popcj;
    private UIBase tmpUI;
    private float tiliT;
    public static TaskManager Instance
    {
        get
        {
            return mInstance;
        }
    }
    void Awake()
    {
        // Only the first instance becomes Instance; a later TaskManager leaves it unchanged.
        if (mInstance == null)
            mInstance = this;
    }
	// Use this for initialization
	void Start ()
    {
        tiliT = Time.time;
	    // Both delegates start idle, so nothing advances until newGuide, reset or
	    // chengjiuFinishExec assigns a step.
	    taskExec = new TaskMethod(idle);
        cjExec = new TaskMethod(idle);
        GameFacadeManager.Instance.nextPage(GameState.Login);
    }
    public void newGuide()
    {
        // Only a player who has not begun the tutorial gets it: match 1 is entered and skill3Guide
        // waits for it to start.
        if (ConfigManager.GetInstance().newHandTaskIndex == 0)
        {
            GameFacadeManager.Instance.enterMatch(1,-1);
            taskExec = new TaskMethod(skill3Guide);
        }
    }

    private void waitEnterGuideMatch()
    {
        if(MatchControllderBase.currentMatchController!=null&&MatchControllderBase.currentMatchController.isInited)
        {
            stepTime += Time.deltaTime;
        }

        if (stepTime > 5f && UIManager.GetInstance().isExistPage(PageType.match))
        {
            matchUI = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
            taskExec = new TaskMethod(caozuoGuide);
        }
    }

    private void caozuoGuide()
    {
        matchUI.y1.SetActive(true);
        taskExec = new TaskMethod(idle);
        CarCamera.Instance.isController = false;
        Time.timeScale = 0;
    }

    private void touchGuideDown(GameObject go)
    {
        stepTime = 0;
        matchUI.y1.SetActive(false);
        GameFacadeManager.Instance.openTipTxt("操作成功!");
        taskExec = new TaskMethod(finishCaozuoGuide);
        Time.timeScale = 1;
        isStop = false;
    }

    private void finishCaozuoGuide()
    {
        stepTime += Time.deltaTime;
        if (stepTime > 3f)
        {
            stepTime = 0;
            taskExec = new TaskMethod(skill3Guide);
        }
    }

    /// <summary>
    /// Last button step; it waits 1 s instead of 5 and then pauses for skill1Btn, with y4 shown.
    /// </summary>
    private void skill1Guide()
    {
        stepTime += Time.deltaTime;
        if (stepTime > 1f)
        {
            matchUI.y4.SetActive(true);
            taskExec = new TaskMethod(idle);
            UIEventListener.Get(matchUI.skill1Btn.gameObject).onClick = skill1GuideDown;
            CarCamera.Instance.isController = false;
            Time.timeScale = 0;
            isStop = true;
            GameFacadeManager.Instance.TouchLock = true;
        }
    }

    private void skill1GuideDown(GameObject go)
    {
        stepTime = 0;
        matchUI.OnClickSkill01Btn(null);
        UIEventListener.Get(matchUI.skill1Btn.gameObject).onClick = matchUI.OnClickSkill01Btn;
        matchUI.y4.SetActive(false);
        taskExec = new TaskMethod(finishSKill1Guide);
        Time.timeScale = 1;
        isStop = false;
        GameFacadeManager.Instance.TouchLock = false;
    }

    /// <summary>
    /// Goes to endGuide rather than another button step, ending the button sequence.
    /// </summary>
    private void finishSKill1Guide()
    {
        stepTime += Time.deltaTime;
        if (stepTime > 1f)
        {
            GameFacadeManager.Instance.openTipTxt("操作成功");
            stepTime = 0;
            taskExec = new TaskMethod(endGuide);
        }
    }

    /// <summary>
    /// Same pause-and-hook pattern as skill3Guide, for skill2Btn and y3, but it relies on matchUI
    /// having been set already.
    /// </summary>
    private void skill2Guide()
    {
        stepTime += Time.deltaTime;
        if (stepTime > 5f)
        {
            
            taskExec = new TaskMethod(idle);
            matchUI.y3.SetActive(true);
            UIEventListener.Get(matchUI.skill2Btn.gameObject).onClick = skill2GuideDown;
            CarCamera.Instance.isController = false;
            GameFacadeManager.Instance.TouchLock = true;
            Time.timeScale = 0;
            isStop = true;
        }
    }

    private void skill2GuideDown(GameObject go)
    {
        stepTime = 0;
        matchUI.OnClickSkill02Btn(null);
        UIEventListener.Get(matchUI.skill2Btn.gameObject).onClick = matchUI.OnClickSkill02Btn;
        matchUI.y3.SetActive(false);
        // Hands over to attackPlayer, which tests the skill just used.
        taskExec = new TaskMethod(attackPlayer);
        GameFacadeManager.Instance.TouchLock = false;
        Time.timeScale = 1;
        isStop = false;
    }

    /// <summary>
    /// After 2 s every AIDriver in the match fires a missile with no target given; tipDefense then
    /// shows a tip 2 s later.
    /// </summary>
    private void attackPlayer()
    {
        stepTime += Time.deltaTime;
        if (stepTime > 2f)
        {
            List<CarBase> carbases = MatchControllderBase.currentMatchController.carBases;
            for (int i = 0; i < carbases.Count;i++ )
            {
                if(carbases[i] is AIDriver)
                {
                    SkillManager.createSkill(SkillType.Misslile, carbases[i],null);
                }
            }
            stepTime = 0;
            taskExec = new TaskMethod(tipDefense);
        }
    }

    private void tipDefense()
    {
        stepTime += Time.deltaTime;
        if (stepTime > 2f)
        {
            GameFacadeManager.Instance.openTipTxt("防御成功");
            stepTime = 0;
            taskExec = new TaskMethod(finishSKill2Guide);
        }
    }

    private void finishSKill2Guide()
    {
        stepTime += Time.deltaTime;
        if (stepTime > 5f)
        {
            stepTime = 0;
            taskExec = new TaskMethod(skill1Guide);
        }
    }

    /// <summary>
    /// First tutorial step. It fetches the match page once that page exists and shows yindaoL,
    /// counts time only after the match controller is inited, and 5 s later shows y2, pauses and
    /// waits for skill3Btn.
    /// </summary>
    private void skill3Guide()
    {
        if (matchUI == null && UIManager.GetInstance().isExistPage(PageType.match))
        {
            matchUI = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
            matchUI.yindaoL.gameObject.SetActive(true);
        }
        if (MatchControllderBase.currentMatchController != null && MatchControllderBase.currentMatchController.isInited)
        {
            stepTime += Time.deltaTime;

            if (stepTime > 5f)
            {
                matchUI.y2.SetActive(true);
                UIEventListener.Get(matchUI.skill3Btn.gameObject).onClick = skill3GuideDown;
                CarCamera.Instance.isController = false;
                // With timeScale 0, Time.deltaTime is 0, and idle is swapped in, so no step
                // advances until the hooked button is pressed.
                Time.timeScale = 0;
                isStop = true;
                taskExec = new TaskMethod(idle);
                GameFacadeManager.Instance.TouchLock = true;
            }
        }
    }

    /// <summary>
    /// Runs the skill through the match page's own handler, then puts that handler back on the
    /// button so later presses behave normally.
    /// </summary>
    private void skill3GuideDown(GameObject go)
    {
        stepTime = 0;
        matchUI.OnClickSkill03Btn(null);
        matchUI.y2.SetActive(false);
        UIEventListener.Get(matchUI.skill3Btn.gameObject).onClick = matchUI.OnClickSkill03Btn;
        GameFacadeManager.Instance.openTipTxt("操作成功!");
        taskExec = new TaskMethod(finishSKill3Guide);
        Time.timeScale = 1;
        isStop = false;
        GameFacadeManager.Instance.TouchLock = false;

    }

    public void reset()
    {
        // Restarts the tutorial from skill3Guide unless it is already finished (index 2 or more);
        // matchUI stays as it was.
        if (ConfigManager.GetInstance().newHandTaskIndex < 2)
        {
            stepTime = 0;
            isStop = false;
            taskExec = new TaskMethod(skill3Guide);
        }
    }

    public void quitGuide()
    {
        // Index 2 stops Update from running taskExec at all; idle is set too, so a later drop of
        // the index resumes nothing.
        ConfigManager.GetInstance().newHandTaskIndex = 2;
        stepTime = 0;
        isStop = false;
        taskExec = new TaskMethod(idle);
    }

    /// <summary>
    /// Order after skill 3: finishSKill3Guide (5 s), skill2Guide (5 s, then waits for skill2Btn),
    /// attackPlayer (2 s), tipDefense (2 s), finishSKill2Guide (5 s), skill1Guide (1 s, then waits
    /// for skill1Btn), finishSKill1Guide (1 s), endGuide (5 s), backchekuGuide (2 s).
    /// </summary>
    private void finishSKill3Guide()
    {
        stepTime += Time.deltaTime;
        if (stepTime > 5f)
        {
            stepTime = 0;
            taskExec = new TaskMethod(skill2Guide);
        }
    }

    /// <summary>
    /// Shows the closing tip on the match page 5 s after the last skill step.
    /// </summary>
    private void endGuide()
    {
        stepTime += Time.deltaTime;
        if (stepTime > 5f)
        {
            matchUI.setTip1Lab("教程结束，玩的开心！");
            stepTime = 0;
            taskExec = new TaskMethod(backchekuGuide);
        }
    }

    /// <summary>
    /// After 2 s it locks touch, returns to the car port and marks the tutorial done, after which
    /// Update no longer runs taskExec.
    /// </summary>
    private void backchekuGuide()
    {
        stepTime += Time.deltaTime;
        if (stepTime > 2f)
        {
            GameFacadeManager.Instance.TouchLock = true;
            GameFacadeManager.Instance.nextPage(GameState.CarPort);
            ConfigManager.GetInstance().newHandTaskIndex = 2;
            taskExec = new TaskMethod(idle);
        }
    }
    
    /// <summary>
    /// Do-nothing step for both delegates; assigning it halts progress while keeping the delegate
    /// non-null.
    /// </summary>
    private void idle()
    {
       
    }

    /// <summary>
    /// The clock uses hh, a 12-hour hour, so 13:05:00 reads "01:05:00" and trigerValue must be in
    /// that form. On a match pagetype is parsed as a PageType name, and Enum.Parse throws if it
    /// names no member.
    /// </summary>
    private void timeTaskExec()
    {
        if (timeTask.Count > 0)
        {
            dt = DateTime.Now;
            for (int i = 0; i < timeTask.Count; i++)
            {
                if (DateTime.Now.ToString("hh:mm:ss") == timeTask[i].trigerValue)
                {
                    PageType ty = (PageType)Enum.Parse(typeof(PageType), timeTask[i].pagetype);
                    UIManager.GetInstance().openUI(ty);
                    // Removing the page keeps it from reopening on later frames of the same
                    // second.
                    timeTask.Remove(timeTask[i]);
                }
            }
        }
    }

    /// <summary>
    /// Opens at most one queued page per call, and only while the game state is CarPort; until then
    /// pages stay queued.
    /// </summary>
    private void chengjiuExec()
    {
        if (tmpCjTask.Count>0&&GameFacadeManager.Instance.nowState == GameState.CarPort)
        {
            popcj = tmpCjTask.Pop();
            PageType ty = (PageType)Enum.Parse(typeof(PageType), popcj.pagetype);
            tmpUI = UIManager.GetInstance().openUI(ty);
            // Waits for that page to close before popping the next.
            cjExec = new TaskMethod(chengjiuClose);
        }
    }

    private void chengjiuClose()
    {
        // Has its own timer, apart from the tutorial steps' stepTime. It checks every 0.5 s and
        // resumes once the mask UI is hidden.
        cjStepTime += Time.deltaTime;
        if (cjStepTime > 0.5f)
        {
            cjStepTime = 0;
            if (UIManager.GetInstance() != null && !UIManager.GetInstance().maskUI.gameObject.activeSelf)
            {
                cjExec = new TaskMethod(chengjiuExec);
            }
        }
    }

    public void chengjiuFinishExec(int id)
    {
        for(int i = 0;i<chengjiuTask.Count;i++)
        {
            // Every page whose trigerValue is this id is queued; an open pop-up is waited for first.
            if (chengjiuTask[i].trigerValue == id.ToString())
            {
                // The comparison is textual, so id 7 matches "7" but not "07".
                tmpCjTask.Push(chengjiuTask[i]);
                // Delegate equality compares target and method, so this new instance equals cjExec
                // while it is chengjiuClose, and an open page's wait step is kept.
                if (cjExec != new TaskMethod(chengjiuClose))
                {
                    cjExec = new TaskMethod(chengjiuExec);
                }
            }
        }
    }

    private void UpdateTili()
    {
        if (ConfigManager.GetInstance().tili == 0)
        {
            return;
        }
        // Takes 100 every 6 s. Stamina is capped at 10, so the first drain clamps it to 0
        // and opens notili.
        if (Time.time - tiliT > 6f)
        {
            tiliT = Time.time;
            ConfigManager.GetInstance().tili = -100;
            if (ConfigManager.GetInstance().tili <= 0)
            {
                ConfigManager.GetInstance().tili = 0;
                UIManager.GetInstance().openUI(PageType.notili);
            }
        }
    }
	// Update is called once per frame
	void Update () 
    {
        // Order each frame: tutorial step (only while newHandTaskIndex is below 2), then clock
        // pages, then the pop-up queue.
        if (taskExec != null && ConfigManager.GetInstance().newHandTaskIndex < 2)
        {
            this.taskExec();
        }
        timeTaskExec();
        if (cjExec != null)
        {
            cjExec();
        }
	}
}

/// <summary>
/// Same lookup pair as the other tables: GetCfg(uint) by list position with null past the end,
/// GetCfg(int) by the first matching ID.
/// </summary>
public class TasksConfig
{
    public List<TaskConfig> tasks;
    public TaskConfig GetCfg(uint i)
    {
        if (tasks.Count > i)
        {
            return tasks[(int)i];
        }
        return null;
    }

    public TaskConfig GetCfg(int ID)
    {
        for (int i = 0; i < tasks.Count; i++)
        {
            if (tasks[i].ID == ID)
            {
                return tasks[i];
            }
        }
        return null;
    }
    public int GetCount()
    {
        return tasks.Count;
    }
}

//触发渠道：①开始游戏②点击地图联赛按钮③胜利/失败④击杀对手/被对手击杀⑤获得道具⑥品质提升⑦放弃比赛
public class TaskConfig
{
    public int ID;
    public string name;
    public string content;
    public string targetUI;
    public string targetObj;
    public string processState;
    public int nextID;
    public int finishType;
    public int trigerType;

    void Start()
    {

    }

    void Update()
    {

    }
}
