using UnityEngine;

/// <summary>
/// The timed race (限时赛): the level's laps are to be driven within its limit time, and the time
/// taken gives the stars: within star3num seconds three, star2num two, star1num (or the clock, with the
/// time pickups' seconds) one; slower loses.
/// Also the base of PaokuMatchManager, which adds its own fail checks.
/// </summary>
public class TimeMatchController : MatchControllderBase
{
    protected override bool checkMatchStatus()
    {
        // The race clock. The HUD shows ModelTimer minus tmpT as the time left.
        curTime += Time.deltaTime;
        matchUI.tmpT = curTime;
        return base.checkMatchStatus();
    }

    protected override bool isWin()
    {
        if (myCar.curLap >= cfg.finishLapNum)
        {
            _rankIndex = calRank();
            gameOver = _rankIndex > 0;
            return true;
        }
        return false;
    }

    protected override bool isFailue()
    {
        if (curTime > ModelTimer)
        {
            _rankIndex = 0;
            gameOver = false;
            return true;
        }
        return false;
    }

    int calRank()
    {
        if (curTime <= cfg.star3num) { return 3; }
        if (curTime <= cfg.star2num) { return 2; }
        if (curTime <= Mathf.Max(cfg.star1num, ModelTimer)) { return 1; }
        return 0;
    }

    /// <summary>
    /// More time on the clock: a time pickup on the track (Item) or the continue offer (SaicheJyUI).
    /// </summary>
    public void addTime(int t)
    {
        ModelTimer += t;
        matchUI.setTip1Lab("增加游戏时间 " + t + "秒");
    }

    public override void reset()
    {
        base.reset();
        curTime = 0;
    }

    protected override void PreMatch_End()
    {
        reset();
    }

    /// <summary>
    /// Counts one finished timed race in the day and history counters, condition 19.
    /// </summary>
    protected override void matchChengjiu()
    {
        cm.finishTimeDayNum++;
        cm.finishTimeHistoryNum++;
        cm.isChengjiuConditionFinish(2, 19, cm.finishTimeHistoryNum);
        cm.isChengjiuConditionFinish(1, 19, cm.finishTimeDayNum);
    }
}
