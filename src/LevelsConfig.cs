/*
 * Holds the level table and finds a level either by its position in the list or by its ID, giving
 * null on a miss. LevelConfig is one row of plain public fields read by other code.
 */
using UnityEngine;
using System.Collections.Generic;
public class LevelsConfig
{
    /// <summary>
    /// Must be set before any lookup, since every method reads its Count.
    /// </summary>
    public List<LevelConfig> levels;
    /// <summary>
    /// A uint argument picks this position overload, so GetCfg(3u) returns the fourth row, and 3u
    /// with only three rows returns null.
    /// </summary>
    public LevelConfig GetCfg(uint i)
    {
        if (levels.Count > i)
        {
            return levels[(int)i];
        }
        return null;
    }

    /// <summary>
    /// An int argument picks this ID search, which returns the first row with that ID even if a
    /// later row repeats it.
    /// </summary>
    public LevelConfig GetCfg(int ID)
    {
        for (int i = 0; i < levels.Count; i++)
        {
            if (levels[i].ID == ID)
            {
                return levels[i];
            }
        }
        return null;
    }

    public int GetCount()
    {
        return levels.Count;
    }
}

public class LevelConfig
{
    public int ID;
    public string sceneID;
    public string name;
    public string introduce;
    public int matchtype;
    public float limittime;
    public int finishLapNum;
    public int limitRank;
    public int killCarNum;
    public int collectCoinNum;
    public int exp1;
    public int money1;
    public int exp2;
    public int money2;
    public int exp3;
    public int money3;
    public int exp4;
    public int money4;
    public int skillID1;
    public int skillID2;
    public int skillID3;
    public int star1time;
    public int star2time;
    public int star3time;
    public int star1num;
    public int star2num;
    public int star3num;
    public int saidao;
    public int oldcreateVel;
    public int backPos;
    public string aicars;
    public int boss;
    public int nixing;
    public int itemId;
    public int condition;
    public string mapbg;
    public int coinAdd;
    public int finishStar;
}
