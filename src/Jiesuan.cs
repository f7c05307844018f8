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
    private LevelConfig cfg = ConfigManager.Instance.mLevelConfig.GetCfg(ConfigManager.Instance.CurrUINum);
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
        if (MatchControllderBase.Instance.PlayerRank == 0)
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
        float per = cfg.coinAdd / 100f;
        addL.text = "(+"+cfg.coinAdd + "%)";
        matchCoinL.text = MatchControllderBase.Instance.CurrCoin.ToString();
        if (MatchControllderBase.Instance is PvpMatchControler)
        {
            MatchManager.playerLevel = MatchManager.pvpLevel;

            money = 2000;
            money += (int)(per * money);

            ConfigManager.Instance.CoinNum = money;
            jinbiL.text = "+" + money;
            return;
        }

        updateCurrStar();
        ConfigManager.Instance.UpdateLevelStar(ConfigManager.Instance.CurrUINum,currStar);
        int stars = ConfigManager.Instance.HadSatrNum;

        rankL.text = "通关奖励";
        if (currStar == 0)
        {
            if (MatchControllderBase.Instance is LapMatchController)
            {
                rankL.text = "第" + MatchControllderBase.Instance.OrderNum + "名";
            }

            money = cfg.money4==0? 150 : cfg.money4;
            displayStar(0);
        }

        if (currStar == 1)
        {
            money = cfg.money1==0? 150: cfg.money1;
            if (MatchControllderBase.Instance is LapMatchController)
            {
                rankL.text = "第三名";
            }
            displayStar(1);
        }
        else if (currStar == 2)
        {
            money = cfg.money2==0? 300 : cfg.money2;
            if (MatchControllderBase.Instance is LapMatchController)
            {
                rankL.text ="第二名";
            }
            displayStar(2);
        }

        else if (currStar == 3)
        {
            money = cfg.money3==0? 500 : cfg.money3;
            if (MatchControllderBase.Instance is LapMatchController)
            {
                rankL.text = "第一名";
            }
            displayStar(3);
        }



        starMoneyL.text = money + "";

        money += MatchControllderBase.Instance.CurrCoin;
        money += (int)(per * money);
        ConfigManager.Instance.CoinNum = money;
        jinbiL.text = "" + money;


        int lastId = ConfigManager.Instance.CurrUINum;
        int nextPageType = 0;
        int nextPageId = 0;

        int num = ConfigManager.Instance.CurrUINum % GameFacadeManager.NonPreMapNum;

        if (num == 0)
        {
            nextPageType = ConfigManager.Instance.CurrUINum / GameFacadeManager.NonPreMapNum;
        }
        else
        {
            nextPageType = ConfigManager.Instance.CurrUINum / GameFacadeManager.NonPreMapNum + 1;
        }
        nextPageId = nextPageType + 1;

       int nextId = nextPageType * GameFacadeManager.NonPreMapNum;

       LevelConfig nextCfg = ConfigManager.Instance.mLevelConfig.GetCfg(nextId);
       if (nextCfg != null)
       {
           int stars2 = ConfigManager.Instance.HadSatrNum;
           int carid = ConfigManager.Instance.GetLevelCarId(nextId);
           if (nextCfg.condition <= stars2 && carid  > 0)
           {
               ConfigManager.Instance.CurrUINum = nextId;
               ConfigManager.Instance.CurrPageIndex = nextPageId;
               ConfigManager.Instance.IsNextPageOpened = 1;
               ConfigManager.Instance.IsCanShowAdd = 1;
               ConfigManager.Instance.AchievementProcess(2,31,1);
           }
        }

        if (currStar > 0)
        {
            if (ConfigManager.Instance.CurrPageIndex == nextId && ConfigManager.Instance.GetLevelCarId(nextPageId)== 0)
            {
                return;
            }

           ConfigManager.Instance.IsCanShowAdd = 1;
           ConfigManager.Instance.AchievementProcess(1,30,1);
           ConfigManager.Instance.CurrPageIndex = ConfigManager.Instance.CurrUINum;
           ConfigManager.Instance.CurrUINum++;
        }
    }

    public void updateCurrStar()
    {
        currStar = MatchControllderBase.Instance.PlayerRank;
    }

    void backDown(GameObject go)
    {
        GameFacadeManager.Instance.SetEnum(GameState.CarPort);
    }

    void nextDown(GameObject go)
    {
        if (ConfigManager.Instance.CurrUINum == 0)
        {
            ConfigManager.Instance.CurrUINum = 1;
        }
        try
        {
            Exit();
            GameFacadeManager.Instance.SetEnum(GameState.backLevel);
        }
        catch (Exception)
        {
            GameFacadeManager.Instance.SetEnum(GameState.backLevel);
        }
    }
}
