/*
 * Post-race results popup. It derives the star count from the current match controller's
 * _rankIndex and saves it for the current level. It then computes a coin reward and assigns it to
 * ConfigManager.belongs. For non-PvP races it also moves the current level forward and can unlock
 * the next chapter page. updatePane does all of this work; it runs each time IsSuccess is
 * assigned. The two buttons then leave to the car port or to the level page.
 */
using System;
using UnityEngine;

public class Jiesuan : PopBase
{

    public UIButton backBtn;
    public UIButton nextBtn;
    public UILabel backL;
    public UILabel nextL;
    public UILabel starMoneyL;
    public UILabel rankL;
    public UILabel addL;
    public UILabel jinbiL;
    public UILabel matchCoinL;
    public GameObject[] starArr;

    /// <summary>
    /// The labels set here are overwritten right away, because updatePane picks the labels again
    /// from _rankIndex. The rank, not this flag, therefore decides the final button text.
    /// </summary>
    public  bool IsSuccess
    {
        set
        {
            isSuccess = value;
            if (!isSuccess)
            {
                backL.text = "强化";
                nextL.text = "重玩";
            }
            else
            {
                backL.text = "返回";
                nextL.text = "下一关";
            }
            updatePane();
        }
        get
        {
            return isSuccess;
        }
    }

   
    private int  money;
    private int currStar;
    private bool isSuccess;
    /// <summary>
    /// A field initializer runs when the component is constructed, so cfg holds the level that was
    /// current at that moment, not at the time IsSuccess is set.
    /// </summary>
    private LevelConfig cfg = ConfigManager.GetInstance()._levelsCfgs.GetCfg(ConfigManager.GetInstance().currLevel);
    /// <summary>
    /// Does the opening steps itself rather than calling base.Refresh, then hides the shared mask.
    /// </summary>
    public override void Refresh(object refreshData)
    {
        isOpen = true;
        OnRefresh();
        openTween();
        UIManager.GetInstance().maskUI.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(backBtn.gameObject).onClick = backDown;
        UIEventListener.Get(nextBtn.gameObject).onClick = nextDown;
        transform.localPosition = Vector3.zero;
 
    }

    /// <summary>
    /// Shows the first i of the three star objects. For i = 2, stars 0 and 1 are active and star 2
    /// is hidden.
    /// </summary>
    private void displayStar(int i)
    {
        for (int n = 0; n < 3; n++)
		{
            int x = n + 1;
            if (x <= i)
            {
                starArr[n].SetActive(true);
            }
            else
            {
                starArr[n].SetActive(false);
            }
		}
    }

    private void updatePane()
    {
        if (MatchControllderBase.currentMatchController._rankIndex == 0)
        {
            backL.text = "强化";
            nextL.text = "重玩";
        }
        else
        {
            backL.text = "返回";
            nextL.text = "下一关";
        }

        int add = 0;
        // coinAdd is a percentage. A coinAdd of 20 gives per = 0.2.
        float per = cfg.coinAdd / 100f;
        addL.text = "(+"+cfg.coinAdd + "%)";
        matchCoinL.text = MatchControllderBase.currentMatchController.recoinNum.ToString();
        // The PvP branch returns early, so it saves no stars and changes no level. With coinAdd
        // 20, money becomes 2000 + 400 = 2400.
        if (MatchControllderBase.currentMatchController is PvpMatchControler)
        {
            MatchManager.playerLevel = MatchManager.pvpLevel;

            money = 2000;
            money += (int)(per * money);

            ConfigManager.GetInstance().belongs = money;
            jinbiL.text = "+" + money;
            return;
        }

        // currStar equals the match's _rankIndex, so rank indices 0 to 3 map straight onto 0 to 3
        // stars.
        updateCurrStar();
        ConfigManager.GetInstance().setPrefsLevelStar(ConfigManager.GetInstance().currLevel,currStar);
        if (currStar > 0)
        {
            // A level cleared with at least one star is recorded as passed, which unlocks the
            // next level on the level page.
            ConfigManager.GetInstance().finishlevel = ConfigManager.GetInstance().currLevel;
        }
        int stars = ConfigManager.GetInstance().getHistoryStarCount();

        rankL.text = "通关奖励";
        if (currStar == 0)
        {
            if (MatchControllderBase.currentMatchController is LapMatchController)
            {
                rankL.text = "第" + MatchControllderBase.currentMatchController.getCurrentIndex() + "名";
            }

            // A config value of 0 falls back to a fixed reward. The fallbacks are 150 for zero and
            // one star, 300 for two stars and 500 for three.
            money = cfg.money4==0? 150 : cfg.money4;
            displayStar(0);
        }

        if (currStar == 1)
        {
            money = cfg.money1==0? 150: cfg.money1;
            if (MatchControllderBase.currentMatchController is LapMatchController)
            {
                rankL.text = "第三名";
            }
            displayStar(1);
        }
        else if (currStar == 2)
        {
            money = cfg.money2==0? 300 : cfg.money2;
            if (MatchControllderBase.currentMatchController is LapMatchController)
            {
                rankL.text ="第二名";
            }
            displayStar(2);
        }

        else if (currStar == 3)
        {
            money = cfg.money3==0? 500 : cfg.money3;
            if (MatchControllderBase.currentMatchController is LapMatchController)
            {
                rankL.text = "第一名";
            }
            displayStar(3);
        }



        starMoneyL.text = money + "";

        // The match coins are added before the bonus, so the bonus applies to both. Example: 2
        // stars, money2 = 0, recoinNum 50, coinAdd 20 gives 300 + 50 = 350, then 350 + 70 = 420.
        money += MatchControllderBase.currentMatchController.recoinNum;
        money += (int)(per * money);
        ConfigManager.GetInstance().belongs = money;
        jinbiL.text = "" + money;


        int lastId = ConfigManager.GetInstance().currLevel;
        int nextPageType = 0;
        int nextPageId = 0;

        // Works out which page the current level sits on. With NonPreMapNum 10, currLevel 23 gives
        // num 3, nextPageType 3, nextPageId 4 and nextId 30. currLevel 20 gives nextPageType 2 and
        // nextId 20.
        int num = ConfigManager.GetInstance().currLevel % GameFacadeManager.NonPreMapNum;

        if (num == 0)
        {
            nextPageType = ConfigManager.GetInstance().currLevel / GameFacadeManager.NonPreMapNum;
        }
        else
        {
            nextPageType = ConfigManager.GetInstance().currLevel / GameFacadeManager.NonPreMapNum + 1;
        }
        nextPageId = nextPageType + 1;

       int nextId = nextPageType * GameFacadeManager.NonPreMapNum;

       LevelConfig nextCfg = ConfigManager.GetInstance()._levelsCfgs.GetCfg(nextId);
       if (nextCfg != null)
       {
           int stars2 = ConfigManager.GetInstance().getHistoryStarCount();
           int carid = ConfigManager.GetInstance().GetLevelCarId(nextId);
           // The jump needs the star condition of level nextId and a car id above zero for that
           // level. It then sets currLevel to nextId and unlocks page nextPageId.
           if (nextCfg.condition <= stars2 && carid  > 0)
           {
               ConfigManager.GetInstance().currLevel = nextId;
               ConfigManager.GetInstance().bigLevelIndex = nextPageId;
               ConfigManager.GetInstance().setUnLockBigLevel(nextPageId);
               ConfigManager.GetInstance().IsNextPageOpened = 1;
               ConfigManager.GetInstance().IsCanShowAdd = 1;
               ConfigManager.GetInstance().isChengjiuConditionFinish(2,31,1);
           }
        }

        // Runs after any jump above, so currLevel++ counts from whatever currLevel holds at this
        // point. bigLevelIndex receives the value from before the increment.
        if (currStar > 0)
        {
            if (ConfigManager.GetInstance().bigLevelIndex == nextId && ConfigManager.GetInstance().GetLevelCarId(nextPageId)== 0)
            {
                return;
            }

           ConfigManager.GetInstance().IsCanShowAdd = 1;
           ConfigManager.GetInstance().isChengjiuConditionFinish(1,30,1);
           ConfigManager.GetInstance().bigLevelIndex = ConfigManager.GetInstance().currLevel;
           ConfigManager.GetInstance().currLevel++;
        }
    }

    public void updateCurrStar()
    {
        currStar = MatchControllderBase.currentMatchController._rankIndex;
    }

    void backDown(GameObject go)
    {
        GameFacadeManager.Instance.nextPage(GameState.CarPort);
    }

    void nextDown(GameObject go)
    {
        if (ConfigManager.GetInstance().currLevel == 0)
        {
            ConfigManager.GetInstance().currLevel = 1;
        }
        // nextPage runs on both paths, so navigation to the level page still happens if Exit
        // throws.
        try
        {
            Exit();
            GameFacadeManager.Instance.nextPage(GameState.backLevel);
        }
        catch (Exception)
        {
            GameFacadeManager.Instance.nextPage(GameState.backLevel);
        }
    }
}
