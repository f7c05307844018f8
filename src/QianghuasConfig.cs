/*
 * Looks up rows of the qianghua table by an ID shifted by 1001 and a level: an exact ID-and-level
 * match, the highest level for an ID, or the row at level 0. Each lookup returns null when no row
 * matches.
 */
using UnityEngine;
using System.Collections.Generic;
public class QianghuasConfig
{
    public List<QianghuaConfig> qianghuas;
    public QianghuaConfig GetCfg(int ID, int level)
    {
        // Stored IDs run 1001 above the argument, so ID 2 searches for 1003.
        int id = ID + 1001;
        for (int i = 0; i < qianghuas.Count; i++)
        {
            if (qianghuas[i].ID == id && qianghuas[i].level == level)
            {
                return qianghuas[i];
            }
        }
        return null;
    }

    public QianghuaConfig GetMaxLevel(int ID)
    {
        int level = -1;
        int id = ID + 1001;
        QianghuaConfig cfg = null;
        for (int i = 0; i < qianghuas.Count; i++)
        {
            if (qianghuas[i].ID == id)
            {
                // The first matching row seeds level; later rows replace it only when strictly
                // higher, so among equal top levels the first listed wins, e.g. levels 0, 3, 3
                // return the first 3.
                if(level==-1)
                {
                    level = qianghuas[i].level;
                    cfg = qianghuas[i];
                }
                else if(level<qianghuas[i].level)
                {
                    level = qianghuas[i].level;
                    cfg = qianghuas[i];
                }
            }
        }

        return cfg;
    }


    public QianghuaConfig GetMinLevel(int ID)
    {
        int id = ID+1001;
        for (int i = 0; i < qianghuas.Count; i++)
        {
            // Matches level 0 exactly rather than the lowest present, so an ID whose levels start
            // at 1 gives null.
            if (qianghuas[i].ID == id && qianghuas[i].level == 0)
            {
                return qianghuas[i];
            }
        }
        return null;
    }

    public int GetCount()
    {
        return qianghuas.Count;
    }
}

public class QianghuaConfig
{
    public int ID;
    public int level;
    public int xianshiSpeed;
    public int speed;
    public int acc;
    public int danqiSpeed;
    public int danqiTime;
    public int coinAdd;
    public int money;
    public int eatcoin;
    public int rmb;
}
