/*
 * Holds the pvp table and finds a row either by list position, with null past the end, or as the
 * first row with a given ID, with null when none matches.
 */
using UnityEngine;
using System.Collections.Generic;
public class PvpsConfig
{
    public List<PvpConfig> pvps;
    /// <summary>
    /// Chosen for uint arguments; an int argument resolves to the ID search below instead.
    /// </summary>
    public PvpConfig GetCfg(uint i)
    {
        if (pvps.Count > i)
        {
            return pvps[(int)i];
        }
        return null;
    }

    public PvpConfig GetCfg(int ID)
    {
        for (int i = 0; i < pvps.Count; i++)
        {
            if (pvps[i].ID == ID)
            {
                return pvps[i];
            }
        }
        return null;
    }

    public int GetCount()
    {
        return pvps.Count;
    }
}

public class PvpConfig
{
    public int ID;
    public int maxspeed;
    public int accspeed;
    public string color;
    public int cartype;
    public string skillLevel;
    public int hero;
    /// <summary>
    /// 道弹概率
    /// </summary>
    public int daodangailv;
    /// <summary>
    /// 冲刺概率
    /// </summary>
    public int chongcigailv;
    //落水惩罚时间
    public int falltime;
    //追上时加速万分比
    public int addRankSpeed;
      
}
