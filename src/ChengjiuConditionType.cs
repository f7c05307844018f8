using UnityEngine;

/// <summary>
/// Numbering starts at 1 and continues implicitly, so inserting a member shifts every later value.
/// </summary>
public enum ChengjiuConditionType
{
    finishkillmatch=1,// 完成性质为1的比赛一次
    brokecar,//破坏对手200辆
    choujiang,//进行200次的抽奖
    rolelevel,//车手升级x次
    diamondChoujiang,//成就30：驾校免费抽奖30次
	selectcar,//成就27：购买x辆车
	usemoney,//成就15：消耗200万金币
	allDayFinish,//当日任务全部完成
	selectTreasure,//成就：宝箱
	xiaohaoSkill1,//消耗X个加速技能
	leijiDrift,//累计漂移X秒
	lianxuChaoche,//连续超车超过X辆
	levelstar,//成就21：达成20颗星
	biglevelstar,//星陆寂寞，正式开启，收集100颗星星
	finishlevel,//完成X个章节
	strongFinishCar,//成就23：车辆强化达到x+x+x级
	buySkill,//购买任意技能X次
	finishlapmatch,//完成圈数赛
	finishtimematch,//完成时间赛次数
	finishjinjimatch,//完成金技两个赛制
	finishpaokumatch,//完成爆箱赛次数
	finishSymatch,//完成生存赛
	
	usediamond,//消耗钻石X个
	xiaohaomoney,//消耗金币X个
	xiaohaodiamond,//消耗X个钻石
	buycar,//购买X辆赛车
	xiaohaoSkill2,//消耗X个护盾技能
	xiaohaoSkill3,//消耗X个氮气技能
	speedboard,//超速板使用次数
	finishDayBonus,//完成X个每日任务
	finishHistoryBonus,//完成X个历史成就
	finishtaotaimatch,//完成淘汰
	useskill,//使用技能
	/// <summary>
	/// Pinned at 34, which equals the implicit count here, so qiandao is 35.
	/// </summary>
	meiritehui=34,//每日特惠
	qiandao,//签到
}
