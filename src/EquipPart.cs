/*
 * Holds an equipped car's ID and its level, which starts at 1.
 */
using UnityEngine;

public class EquipPart
{
    //装备
    public int CarID;
    public int level = 1;

    //测试用具体车个体ID
    public int testCarID = -1;
}
