/*
 * Drives one level button on the level select screen. updateBtnState(L) loads level L's config,
 * sets the map art and labels, then works out lock, stars and selection. Clicking an unlocked
 * level makes it the current level and shows start; clicking a locked one selects it but hides
 * start. The owning NewLevelUI is found lazily through UIManager and holds the current selection.
 */
using UnityEngine;

public class NewLevelBtn : MonoBehaviour
{
    public int lev;
    public NewLevelUI ui;
    public UIButton btn;
    public UILabel levelName;
    public UILabel lockname;
    public GameObject quan;
    public UISprite bg;
    public LevelConfig levelC;
    private int bigLevel = 0;
    private bool isLock;
    public bool IsLock
    {
        get { return isLock; }
        set
        {
            isLock = value;
            // debugMode shows every level as unlocked. A locked level also hides all three
            // stars.
            if (isLock && !ConfigManager.debugMode)
            {
                lockObj.SetActive(true);
                jiesuoObj.SetActive(true);
                for (int i = 0; i < 3; i++)
                {
                    starArr[i].SetActive(false);
                }
            }
            else
            {
                lockObj.SetActive(false);
                jiesuoObj.SetActive(true);
            }
        }
    }
    public GameObject[] starArr;
    public GameObject lockObj;
    public GameObject jiesuoObj;
    void Start()
    {
        UIEventListener.Get(btn.gameObject).onClick = myBtnDown;
        quan.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns true only when the saved unlock flag for the screen's Bindex is exactly 1. Returns
    /// false if no level UI is found.
    /// </summary>
    private bool isJiesuoBiglevel()
    {
        if (ui == null)
            ui = UIManager.GetInstance().getUI(PageType.level) as NewLevelUI;
        if (ui)
        {
            bigLevel = ui.Bindex;
            int unlockFlag = ConfigManager.GetInstance().getPrefsUnLockBigLevel(bigLevel);
            if (unlockFlag == 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Maps the level's matchtype code to a mode label. Codes not listed, such as 4 or 6, give an
    /// empty label.
    /// </summary>
    private string getLockname()
    {
        switch (levelC.matchtype)
        {
            case 1:
                return "击杀赛";
            case 2:
                return "排位赛";
            case 3:
                return "限时赛";
            case 7:
                return "黄金赛";
            case 8:
                return "淘汰赛";
            case 5:
                return "逆行赛";
            case 9:
                return "加时赛";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// If no config exists for lev, the labels, art and lock state are left as they were.
    /// </summary>
    private void updateBtn()
    {
        ConfigManager cm = ConfigManager.GetInstance();
        levelC = cm._levelsCfgs.GetCfg(lev);
        if (levelC != null)
        {
            // A null or empty mapbg falls back to the default minimap sprite.
            if (levelC.mapbg == null || levelC.mapbg == string.Empty)
            {
                bg.spriteName = "minimap_01";
            }
            else
            {
                bg.spriteName = levelC.mapbg;
            }
            lockname.text = getLockname();
            levelName.text = levelC.name;
            updateBtnState();
        }
    }

    public void updateBtnState(int L)
    {
        lev = L;
        updateBtn();
    }

    public void myBtnDown(GameObject go)
    {
        if (!IsLock || ConfigManager.debugMode)
        {
            if (levelC != null)
            {
                ConfigManager.GetInstance().currLevel = lev;
                // Only one button shows its ring: the previous selection's ring is turned off
                // before this button takes over ui.currBtn.
                if (ui.currBtn != null)
                {
                    ui.currBtn.quan.SetActive(false);
                }
                ui.currBtn = this;
                ui.chanceSp(quan);
                ui.refreshLevelJieshao();
                ui.startBtn.gameObject.SetActive(true);
            }
        }
        // A locked level can still be highlighted and described, but it never changes currLevel and
        // hides the start button.
        if (IsLock && !ConfigManager.debugMode)
        {
            if (ui.currBtn != null)
            {
                ui.currBtn.quan.SetActive(false);
            }
            ui.currBtn = this;
            ui.chanceSp(quan);
            ui.refreshLevelJieshao();
            ui.startBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// If this level is the current one, shows its ring. The start button is shown only if the
    /// isLock field is false, and the debug mode is not checked here.
    /// </summary>
    void currLevel()
    {
        if (ConfigManager.GetInstance().currLevel == lev)
        {
            if (ui == null)
                ui = UIManager.GetInstance().getUI(PageType.level) as NewLevelUI;
            ui.chanceSp(quan);
            if (!isLock)
            {
                ui.startBtn.gameObject.SetActive(true);
            }
        }
        else
        {
            quan.SetActive(false);
        }
    }

    /// <summary>
    /// Clears all three stars, then turns on the first cStar of them. For example, a saved 2 lights
    /// starArr[0] and starArr[1].
    /// </summary>
    void currStar()
    {
        //当前星星数
        int cStar = ConfigManager.GetInstance().getPrefsLevelStar(lev);
        for (int i = 0; i < 3; i++)
        {
            starArr[i].SetActive(false);
        }
        for (int j = 0; j < cStar; j++)
        {
            starArr[j].SetActive(true);
        }
    }

    void currLock()
    {
        // Levels up to one past the last cleared level are open. For example, finishlevel 4
        // unlocks levels 1–5.
        if (lev <= ConfigManager.GetInstance().finishlevel + 1)
        {
            IsLock = false;
        }
        else
        {
            IsLock = true;
        }
    }

    /// <summary>
    /// Order matters. currStar runs after currLock, so its star display replaces the one set by the
    /// IsLock setter.
    /// </summary>
    public void updateBtnState()
    {
        if (ui == null)
        {
            ui = UIManager.GetInstance().getUI(PageType.level) as NewLevelUI;
            bigLevel = ui.Bindex;
        }
        currLock();
        currStar();
        currLevel();
    }
}
