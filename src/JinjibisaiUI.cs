/*
 * Ranked PvP lobby. Start builds a 100-row leaderboard with random player names and marks the
 * player's own row. Refresh reloads the nickname, energy, coins and rank. updateRank fills four
 * opponent slots (jinjiroles), and each slot gets a random rank plus a car taken from the pvp page
 * config lists. The opponent rank band comes from duishouRange, which uses the tier of the
 * player's current car, so duishouRange must run before updateRank. The re-roll button spends
 * gold, fills the slots again, and raises the next re-roll cost by 100.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class JinjibisaiUI : UIBase
{
    public UILabel tiliL;
    public UILabel jinbihuanL;
    public Transform gridRoot;
    public UIButton rankBtn;
    public UIButton historyBtn;
    public UIButton backBtn;
    public UIButton huanyipiBtn;
    public UIButton shopBtn;

    public jinjiroleItem[] jinjiroles;

    public int myRank;

    public List<JinjiItem> jinjiItemList = new List<JinjiItem>();
    public UILabel idL;
    public UILabel moneyL;
    public UILabel nickL;

    private int index = -1;
    private int oldIndex = -1;

    /// <summary>
    /// The three name-part arrays each hold 31 entries, which matches the 0–30 indices chosen in
    /// getReandomPlayerName.
    /// </summary>
    public string[] xingArr =new string[]{"伊","苏","夏","陌","诗","漠","染","安","浅","木",
        "妘","秋","水","冉","复","卫","艾","梅","茹","姒","赢","东方","西门","南宫","公孙","拓跋","轩辕","皇甫","谵台","慕容","上官"
    };

    public string[] min1Arr = new string[]
    {
        "颜","唯","洛","雨","悠","子","筱","简","晗","宇","景","小","颖","黛","瑛",
        "潞","依","季","宥","忧","幽","昕","倾","佑","梓","沐","夏","冷","月","离","炎"
    };

    public string[] min2Arr = new string[]
    {
        "苒","若","沫","夕","雅","朵","涵","梦","曦","旋","暄","默","言","柒","嫣","紫","荨","希","襄","凉","洛",
        "尘","语","轩","歌","熙","韵","影","莫","然","枫"
    };
    
    ConfigManager config = ConfigManager.GetInstance();

    /// <summary>
    /// The setter reads jinjiroles[value], so value must be a valid slot index.
    /// </summary>
    public int  Index
    {
        set
        {
            index = value;
            cId = jinjiroles[index].carId;
            mRank = jinjiroles[index].playerRank;
            pRank = jinjiroles[index].pvpRank;
        }
        get
        {
            return index;
        }
    }
    private int cId;
    private int mRank;
    private int pRank;

    private void rankItem()
    {
        JinjiItem currItem = null;
        GameObject pre = null;
        // Only the first three rows get gold, silver and bronze medal sprites; the medal object is
        // hidden on the remaining rows.
        for (int i = 0; i < 100; i++)
        {
            pre = Instantiate(Resources.Load(ResourcePathDefine.BasePathRecource + "t1")) as GameObject;
            pre.name = "t" + i;
            pre.transform.parent = gridRoot;
            pre.transform.localPosition = Vector3.zero;
            pre.transform.localScale = Vector3.one;
            currItem = pre.GetComponent<JinjiItem>();
            jinjiItemList.Add(currItem);
            currItem.idL.text = (i + 1).ToString();
            if (i == 0)
            {
                currItem.pai.spriteName = "jingjisai_jinpai";
            }
            else if (i == 1)
            {
                currItem.pai.spriteName = "jingjisai_yinpai";
            }
            else if (i == 2)
            {
                currItem.pai.spriteName = "jingjisai_tongpai";
            }
            else
            {
                currItem.pai.gameObject.SetActive(false);
            }
        }
    }

    private void refreshItem()
    {
        JinjiItem currItem =null;
        for (int i = 0; i < 100; i++)
        {
            currItem = jinjiItemList[i];
            currItem.sp.gameObject.SetActive(false);
            currItem.namL.text =getReandomPlayerName(); 
        }
        // myRank must be at least 1 here, because rank n uses list index n - 1.
        if (myRank <= 100)
        {
            jinjiItemList[myRank - 1].sp.gameObject.SetActive(true);
            jinjiItemList[myRank - 1].namL.text = nickL.text;
        }
    }

    private string getReandomPlayerName()
    {
        // The int overload of Random.Range excludes its upper bound, so each pick falls in 0 to
        // 30.
        string current = xingArr[UnityEngine.Random.Range(0,31)];
        string p1 = min1Arr[UnityEngine.Random.Range(0, 31)];
        string p2 = min2Arr[UnityEngine.Random.Range(0, 31)];

        return current + string.Empty + p1 + string.Empty + p2;

    }

    private void changeName()
    {
        Debug.Log("gai bian ming zi");
    }

    public override void Refresh(object refreshData)
    {
        base.Refresh(refreshData);
        nickL.text = GameFacadeManager.Instance.username;
        tiliL.text = ConfigManager.GetInstance().tili.ToString();
        UIManager.GetInstance().maskUI.gameObject.SetActive(true);
        // Sets playerLevel, leftL and rightL before updateRank reads them.
        duishouRange();

        myRank = ConfigManager.GetInstance().playerRank;
        updateRank();
        updatePropValue();
        nickL.text = GameFacadeManager.Instance.username;
        moneyL.text = ConfigManager.GetInstance().belongs.ToString();
        jinbihuanL.text = string.Empty + ConfigManager.GetInstance().huanyipi;



        idL.text = myRank.ToString();
       // Values 0 to 6 are possible, so the names are re-rolled with a one-in-seven chance, and
       // only after Start has built the list.
       int roll = UnityEngine.Random.Range(0, 7);
        if (roll == 5 && jinjiItemList.Count > 0)
        {
            refreshItem();
        }
    }

    /// <summary>
    /// Maps the car stored under the "cartype" pref to tier c, a, b or s, using the config's level
    /// string. An unmatched string falls back to "c".
    /// </summary>
    private string currLevelCar()
    {
        int r = PlayerPrefs.GetInt("cartype");
        Debug.Log("r--- " + r);
        CarConfig carConfig = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)r);

        if (carConfig.level == "youxidating_c")
        {
            return "c";
        }
        else if (carConfig.level == "youxidating_a")
        {
            return "a";
        }
        else if (carConfig.level == "youxidating_b")
        {
            return "b";
        }
        else if (carConfig.level == "youxidating_s")
        {
            return "s";
        }

        return "c";
    }

    private string playerLevel ;
    private int leftL;
    private int rightL;
    /// <summary>
    /// Sets the rank band [leftL, rightL) for the first opponent. A better tier gives a lower band,
    /// from s (0 to 10000) up to c (500000 to 1000000). If the tier string matches none of these,
    /// the previous values are kept.
    /// </summary>
    private void duishouRange()      
    {
        playerLevel = currLevelCar();
        Debug.Log("playerLevel " + playerLevel);
        if (playerLevel == "c")
        {
            leftL = 500000;
            rightL =1000000;
        }
        else if (playerLevel == "b")
        {
            leftL = 200000;
            rightL =500000;
        }
        else if (playerLevel == "a")
        {
            leftL = 10000;
            rightL =200000;
        }
        else if (playerLevel == "s")
        {
            leftL = 0;
            rightL =10000;
        }
    }

    public void updatePropValue()
    {
    }
	
	/// <summary>
	/// Overrides the base exit to hide the shared mask and reset oldIndex.
	/// </summary>
	public override void Exit()
	{
		OnExit();
        UIManager.GetInstance().maskUI.gameObject.SetActive(false);
		oldIndex = -1;
	}

    private void submitT(GameObject g)
    {
        Debug.Log("submit---  " + g);
    }
	// Use this for initialization
	void Start () {
        tiliL.text = ConfigManager.GetInstance().tili.ToString();
        UIEventListener.Get(rankBtn.gameObject).onClick = rankDown;
        UIEventListener.Get(historyBtn.gameObject).onClick = historyDown;
        UIEventListener.Get(huanyipiBtn.gameObject).onClick = huanyipiDOwn;
        UIEventListener.Get(shopBtn.gameObject).onClick = shopDown;
        UIEventListener.Get(backBtn.gameObject).onClick = backDown;
        rankItem();
        refreshItem();

        myRank = config.playerRank;
        if (myRank <= 100 )
        {
            jinjiItemList[myRank-1].sp.gameObject.SetActive(true);
            jinjiItemList[myRank-1].namL.text = nickL.text;
        }

        idL.text = myRank.ToString();
	}

    private void rankDown(GameObject go)
    {
    }

    private void historyDown(GameObject go)
    {
    }

    private void backDown(GameObject go)
    {
        Exit();
        GameFacadeManager.Instance.lastPage();
    }

    private void shopDown(GameObject go)
    {
        Exit();
        GameFacadeManager.Instance.nextPage(GameState.scUI);
    }

    private void huanyipiDOwn(GameObject go)
    {
        // On success the lobby shows the new balance and fills the slots again, and the cost rises
        // by 100. For example, a cost of 200 becomes 300 for the next press.
        if (GameFacadeManager.Instance.costGold( ConfigManager.GetInstance().huanyipi, 0, false, false))
        {
            GameFacadeManager.Instance.openTipTxt("消耗金币"+ConfigManager.GetInstance().huanyipi);
            moneyL.text = ConfigManager.GetInstance().belongs.ToString();
            updateRank();
            ConfigManager.GetInstance().huanyipi += 100;
            jinbihuanL.text = string.Empty + ConfigManager.GetInstance().huanyipi;
        }
        else
        {
            GameFacadeManager.Instance.openTipTxt("金币不足");
        }
    }

    string[] levelC;
    string[] levelA;
    string[] levelB;
    string[] levelS;

    string pname;
   
    public void updateRank()
    {
        // The comma-separated pvp id lists for each tier are split only once and then reused on
        // later calls.
        if (levelC == null || levelC.Length == 0)
        {
            PageConfig pagecig = ConfigManager.GetInstance()._pagesCfgs.GetCfg(PageType.pvp.ToString());
            levelA = pagecig.A.Split(new char[] { ',' });
            levelB = pagecig.B.Split(new char[] { ',' });
            levelC = pagecig.C.Split(new char[] { ',' });
            levelS = pagecig.S.Split(new char[] { ',' });
        }

       // Slot 0 gets a rank from the tier band and a pvp id from the same tier's list.
       int r = UnityEngine.Random.Range(leftL,rightL);
       jinjiroles[0].usernameL.text = getReandomPlayerName();
       jinjiroles[0].rankL.text = r.ToString();
        int id = 0;

        if (playerLevel == "a")
        {
            id = int.Parse(levelA[UnityEngine.Random.Range(0, levelA.Length)]);
        }
        else if (playerLevel == "b")
        {
            id = int.Parse(levelB[UnityEngine.Random.Range(0, levelB.Length)]);
        }
        else if (playerLevel == "c")
        {
            id = int.Parse(levelC[UnityEngine.Random.Range(0, levelC.Length)]);
        }
        else if (playerLevel == "s")
        {
            id = int.Parse(levelS[UnityEngine.Random.Range(0, levelS.Length)]);
        }

        PvpConfig pCfg = ConfigManager.GetInstance()._pvpsCfgs.GetCfg(id);
        // The car config is looked up with cartype - 1.
        CarConfig carC = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)(pCfg.cartype - 1));
        jinjiroles[0].carnameL.text = carC.name;
        jinjiroles[0].chepai.spriteName = carC.carlogo;
        jinjiroles[0].carId = id;
        jinjiroles[0].playerRank = myRank;
        jinjiroles[0].pvpRank = r;
       
        jinjiroles[0].rankL.text = r.ToString();
        // Shows the pvp config's accspeed divided by 10 and its maxspeed multiplied by 4.
        jinjiroles[0].accL.text = (pCfg.accspeed / 10f ) + "";
        jinjiroles[0].speedL.text = pCfg.maxspeed * 4 + "";
        // The other three slots rank within a window just above the player. Example: myRank 250
        // gives span 100 and s = 150, so r falls in 150 to 249 and picks from the S list.
        int rankSpan = 0;
        if (myRank > 1000)
        {
            rankSpan = 1000;
        }
        else if (myRank > 100 && myRank <= 1000)
        {
            rankSpan = 100;
        }
        else if (myRank >= 1 && myRank <= 100)
        {
            rankSpan = 10;
        }
        var s = myRank - rankSpan;
        // Clamping to 1 keeps the window valid. For myRank 1, Range(1, 1) returns 1.
        if (s < 1)
        {
            s = 1;
        }
        for (int i = 1; i < 4; i++)
        {
            r = UnityEngine.Random.Range(s, myRank);
            jinjiroles[i].usernameL.text = getReandomPlayerName();
            
            // A rank outside every band leaves id at its previous value, so the slot reuses the
            // earlier car.
            if (r >= 500000 && r <= 1000000)
            {
                id = int.Parse(levelC[UnityEngine.Random.Range(0, levelC.Length)]);
            }
            else if (r >= 200000 && r < 500000)
            {
                id = int.Parse(levelB[UnityEngine.Random.Range(0, levelB.Length)]);
            }
            else if (r >= 10000 && r < 200000)
            {
                id = int.Parse(levelA[UnityEngine.Random.Range(0, levelA.Length)]);
            }
           
            else if (r >= 1 && r < 10000)
            {
                id = int.Parse(levelS[UnityEngine.Random.Range(0, levelS.Length)]);
            }
            pCfg = ConfigManager.GetInstance()._pvpsCfgs.GetCfg(id);
            carC = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)(pCfg.cartype - 1));
            jinjiroles[i].accL.text =(pCfg.accspeed / 10f) + "";
            jinjiroles[i].speedL.text = (pCfg.maxspeed * 4) + "";
            jinjiroles[i].carnameL.text = carC.name;
            jinjiroles[i].chepai.spriteName = carC.carlogo;
            jinjiroles[i].carId = id;
            jinjiroles[i].playerRank = myRank;
            jinjiroles[i].pvpRank = r;
            jinjiroles[i].rankL.text = r.ToString();
        }
    }

    void Update()
    {
        // Runs every frame so the back key is handled while the lobby is open.
        GameFacadeManager.Instance.backEscape();
    }
}
