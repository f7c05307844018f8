using UnityEngine;
using System.Collections.Generic;
public class PagesConfig
{
    public List<PageConfig> pages;
    /// <summary>
    /// Needs an exact, case-sensitive string match on pagetype. The first match wins, and null is
    /// returned if none matches.
    /// </summary>
    public PageConfig GetCfg(string pagetype)
    {
        for (int i = 0; i < pages.Count; i++)
        {
            if (pages[i].pagetype == pagetype)
            {
                return pages[i];
            }
        }
        return null;
    }

    public int GetCount()
    {
        return pages.Count;
    }
}
/// <summary>
/// pagetype类型：randomget恭喜抽中次数randomget为n时(根据UI出现次数),大礼包，大地图，小地图，夺宝地图
/// triger：time定时，begin开局，itemget获取某个道具，finish比赛结束，matchresult(win胜利，loss失败赌局全结束)
/// triger为time时：triggerValue出现时间
/// triger为itemget时：triggerValue出现道具id，多个时用";"分隔
/// triger为begin时：
/// triger为matchlaunch：比赛发射前
/// triger为matchkilled：比赛被击杀
/// triger为matchkill：比赛中击杀对手
/// triger为matchresult时：triggerValue为mode1，则为开局赛，mode2，决赛
/// </summary>
public class PageConfig
{
    public int ID;
    public string res;
    public string pagetype;
    public string triger;
    /// <summary>
    /// Always kept as text. TaskManager compares it with the clock string for time pages and
    /// with the finished id on achievement pages.
    /// </summary>
    public string trigerValue;
    public string priceDiamond;
    public string priceMoney;
    public string peizhi;
    public string dhpeizhi;
    public string czpeizhi;
    public string songpeizhi;
    public string rmbpeizhi;
    public string jbsp;
    public string jbnum;
    public string zssp;
    public string zsnum;
    public string hdsp;
    public string hdnum;
    public string price;
    public string jbgv;
    public string A, B, C, S;
}
