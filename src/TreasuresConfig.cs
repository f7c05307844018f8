/*
 * Holds the treasure table and finds a row either by list position, with null past the end, or as
 * the first row with a given ID, with null when none matches.
 */
using UnityEngine;
using System.Collections.Generic;
public class TreasuresConfig
{
    public List<TreasureConfig> treasures;
    public TreasureConfig GetCfg(uint i)
    {
        if (treasures.Count > i)
        {
            return treasures[(int)i];
        }
        return null;
    }

    public TreasureConfig GetCfg(int ID)
    {
        for (int i = 0; i < treasures.Count; i++)
        {
            if (treasures[i].ID == ID)
            {
                return treasures[i];
            }
        }
        return null;
    }

    public int GetCount()
    {
        return treasures.Count;
    }
}

public class TreasureConfig
{
    public int ID;
    public string name;
    public int randomRate;
    public int num;
}
