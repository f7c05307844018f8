using UnityEngine;

/// <summary>
/// Explicit values from 0; each button state keeps its number regardless of order.
/// </summary>
public enum buyCarBtnType
{
	diamondBuy=0,//钻石购买
	strong=1,//强化
	strongFinish=2,//满强化
	rmbBuy=3,//人民币购买
	forbidden=4,//禁止
}
