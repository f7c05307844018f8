/*
 * Runs a daily sign-in popup over a reward table from the qiandao page config. Start splits two
 * comma lists into parallel arrays, one of reward kind codes and one of amounts, both indexed by
 * day. It then marks earlier days as taken and highlights the day given by qiandaoValue. Confirm
 * records the sign-in for an achievement check, grants that day's reward and closes the popup.
 */
using UnityEngine;

public class MeiriQiandaoUI : PopBase
{
    public UIButton confirmBtn;
    private int skillNum = 3;
    private int jinbiNum = 100;
    PagesConfig pages;
    private string[] peizhiArr;
    private string[] songpeizhiArr;
    public UILabel[] introArrL;
    public UILabel contentL;
    /// <summary>
    /// Index of the current day, used both to pick highlights in Start and to pick the reward in
    /// confirmDown.
    /// </summary>
    int n;
    public GameObject[] txArr;//特效 当前为今日
    public GameObject[] gouArr;//已签到行为 对勾 已领取
    void Start()
    {
        n = GameFacadeManager.Instance.qiandaoValue;//今天星期几
        UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
        pages = ConfigManager.GetInstance()._pagesCfgs;
        PageConfig pg = pages.GetCfg(PageType.qiandao.ToString());
        // Entry i of peizhiArr and entry i of songpeizhiArr describe the same day. Both must have
        // at least introArrL.Length entries, or the loop below goes out of range.
        peizhiArr = pg.peizhi.Split(',');//配置的类型
        songpeizhiArr = pg.songpeizhi.Split(',');//配置的数量
        string typeStr = string.Empty;
        for (int i = 0; i < introArrL.Length; i++)
        {
            if (peizhiArr[i] == "0")
            {
                typeStr = ""; //金币
            }
            else if (peizhiArr[i] == "1")
            {
                typeStr = ""; //冲刺
            }
            else if (peizhiArr[i] == "2")
            {
                typeStr = ""; //护盾
            }
            else if (peizhiArr[i] == "3")
            {
                typeStr = ""; //子弹
            }
            // typeStr is empty for every code handled above, so each label shows just the amount
            // from songpeizhiArr.
            introArrL[i].text = typeStr + songpeizhiArr[i];
        }
        // Needs seven entries in txArr and gouArr. For example, with n = 3, days 0 to 2 get a
        // check mark and day 3 gets the highlight.
        for (int i = 0; i < 7; i++)
        {
            if (n == i)
            {
                txArr[i].SetActive(true);
            }
            if (n > i)
            {
                gouArr[i].SetActive(true);
            }
        }
    }

    //获得当天奖励
    void getJiangli(int h)
    {
        // The kind code decides which ConfigManager value receives the parsed amount. The tip
        // counts days from 1, so h = 0 shows day 1. An unlisted code grants nothing, but contentL
        // is still updated below.
        string peizhi = peizhiArr[h];
        string songpeizhi = songpeizhiArr[h];
        switch (peizhi)
        {
            case "0":
                ConfigManager.GetInstance().belongs = int.Parse(songpeizhi);
                GameFacadeManager.Instance.openTipTxt("第" + (h + 1) + "天 金币 +" + songpeizhi);
                break;
            case "1":
                ConfigManager.GetInstance().currItem1 = int.Parse(songpeizhi);
                GameFacadeManager.Instance.openTipTxt("第" + (h + 1) + "天 冲刺 +" + songpeizhi);
                break;
            case "2":
                ConfigManager.GetInstance().currItem2 = int.Parse(songpeizhi);
                GameFacadeManager.Instance.openTipTxt("第" + (h + 1) + "天 护盾 +" + songpeizhi);
                break;
            case "3":
                ConfigManager.GetInstance().currItem3 = int.Parse(songpeizhi);
                GameFacadeManager.Instance.openTipTxt("第" + (h + 1) + "天 闪电 +" + songpeizhi);
                break;
        }
        contentL.text = chanceTxt(peizhi, songpeizhi);
    }

    /// <summary>
    /// Builds a display string from a kind code and an amount. For example, ("1", "5") gives the
    /// kind's name, two spaces, then 5. An unknown code gives an empty name.
    /// </summary>
    string chanceTxt(string rewardKind, string rewardCount)
    {
        string kindName = string.Empty;
        switch (rewardKind)
        {
            case "0":
                kindName = "金币";
                break;
            case "1":
                kindName = "冲刺";
                break;
            case "2":
                kindName = "护盾";
                break;
            case "3":
                kindName = "闪电";
                break;
            case "4":
                kindName = "金币加成";
                break;
        }
        return kindName + "  " + rewardCount;
    }

    private void confirmDown(GameObject go)
    {
        // The flag is set to 1 before it is passed as the current value for achievement 35 in the
        // history group.
        ConfigManager.GetInstance().historyQiandaoChengjiu = 1;
        ConfigManager.GetInstance().isChengjiuConditionFinish((int)ChengjiuType.historyType, 35, ConfigManager.GetInstance().historyQiandaoChengjiu);
        getJiangli(n);
        Exit();
    }

    private void closeDown(GameObject go)
    {
        Exit();
    }
}
