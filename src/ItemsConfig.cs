/*
 * Holds a list of item configs and finds one either by list position, with null past the end, or
 * as the first entry matching both skill id and level, with null when none does.
 */
using UnityEngine;
using System.Collections.Generic;
public class ItemsConfig
{
    public List<ItemConfig> items;
    public ItemConfig GetCfg(uint i)
    {
        if (items.Count > i)
        {
            return items[(int)i];
        }
        return null;
    }
    public ItemConfig getItems(int skillID, int level)
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].skillId == skillID && items[i].level == level)
            { return items[i]; }
        }
        return null;
    }

    public int GetCount()
    {
        return items.Count;
    }
}

public class ItemConfig
{
    public int level;
    public int opTime;
    public int power;
    public int range;
    public int skillId;
}
