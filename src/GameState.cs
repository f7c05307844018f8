using UnityEngine;

/// <summary>
/// Numbered from None = 0 in declared order; inserting a state shifts every later value.
/// </summary>
public enum GameState
{
    None, //none
    Loading,    //BeginLoading
    CarPort,    //CarPortUI
    LevelUI,    //选择关卡
    treasureUI,    //宝箱界面
    Matching,   //Matching
    scUI,   //生存模式界面
    jinjiUI,    //进击模式界面
    JinjiMatching,//JingjiMatching
    chengjiu,   //chengjiu
	
	readyMatch,//readyMatchUI
	backJinji,//从闯关界面回到进击
	backLevel,//第二种，从问卷调查回到闯关界面
	backChuji,//第二种，从问卷调查回到闯关界面
	Login,  //基本信息界面
	jiesuan,//结算界面
}
