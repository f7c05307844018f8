using UnityEngine;

/// <summary>
/// Numbered from zero in declared order; inserting a state shifts every later value.
/// </summary>
public enum MatchState
{
    MATCH_STATE_NONE,
    MATCH_STATE_INIT,           //===> Player ===>
    MATCH_STATE_PREMATCH,       //===> Player ===>   
    MATCH_STATE_READY_ANIMATOR, //===> Player ===> Animator ===>
    MATCH_STATE_READY_COUNTDOWN,//  <=== Player <=== Animator <===
    MATCH_STATE_MATCH,          //===> Player ===> ===> Match ===>
    MATCH_STATE_POST_MATCH,     // <=== Player <===  <=== Match <===
    MATCH_STATE_SHOW_RESULT,    //===> player ===>
    MATCH_STATE_MATCH_ANIM_END,//动画结束
	MATCH_STATE_MATCH_END,// 比赛结束
}
