using UnityEngine;

/// <summary>
/// No explicit values, so members number from zero in declared order.
/// </summary>
public enum AIState 
{
    none,
    line,       //直线状态 
    avoidCar,   //查看是否存在避障 
    huandao,    //是否换道
    avoidPlayer,    //关注玩家
}
