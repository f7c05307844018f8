/*
 * Runs a match scored by finishedBox against three star thresholds while a clock counts down. Each
 * checkMatchStatus call recomputes the rank, shows the next star target when the rank changes,
 * updates the count label and elapsed time, and ends the match once matchUI.time reaches zero.
 * setTime restarts the clock and loads the first map. cjdo adds the match and its finishedBox
 * count to the achievement counters.
 */
using UnityEngine;

public class KillMatchController : MatchControllderBase {
    ConfigManager config = ConfigManager.GetInstance();
    int _lastRank=-1; 

    

    public override void reset() {
        base.reset();
        ModelTimer = cfg.limittime;
    }


    protected override bool checkMatchStatus() {
        
        // This runs before the isRacing check, so an empty clock is refilled from ModelTimer
        // whenever curLap is -1.
        if (matchUI.time <= 0 && myCar.curLap==-1) { matchUI.time = ModelTimer; }

        if (isRacing) {
            int rank = calRank();

            _rankIndex = rank;
            // _lastRank starts at -1, so the first racing call always shows a target. At rank 0
            // the shown target is star1num, the count needed for the next star.
            if (_lastRank!= _rankIndex) {
                _lastRank = _rankIndex;
                if (_lastRank == 0) {
                    matchUI.openTipLab("1星目标 ", cfg.star1num.ToString());
                    matchUI.quanNum1L.text = cfg.star1num.ToString();
                } else if (_lastRank == 1) {
                    matchUI.openTipLab("2星目标 ", cfg.star2num.ToString());
                    matchUI.quanNum1L.text = cfg.star2num.ToString();
                } else if (_lastRank == 2) {
                    matchUI.openTipLab("3星目标 ", cfg.star3num.ToString());
                    matchUI.quanNum1L.text = cfg.star3num.ToString();
                }
            }
         
            matchUI.quanNum2L.text = finishedBox.ToString();
                
            matchUI.tmpT += Time.deltaTime;

           
            if (matchUI.time <= 0) {
                if (rank>0) {
                    gameOver = true;

                }else { gameOver = false; }

                
                return true;
            }
        }

        return false;
    }

    int calRank() {
        // Thresholds are checked from the highest down, so with star counts of 5, 10 and 15 a
        // finishedBox of 12 returns 2.
        if (finishedBox >= cfg.star3num) { return 3; }
        if (finishedBox >= cfg.star2num) { return 2; }
        if (finishedBox >= cfg.star1num) { return 1; }
        return 0;
    }


    protected override bool onlyShow() {
        return false;
    }

    protected override void cjdo() {
        cm.finishKillDayNum++;
        cm.finishKillHistoryNum++;

        cm.isChengjiuConditionFinish(2, 1, cm.finishKillHistoryNum);
        cm.isChengjiuConditionFinish(1, 1, cm.finishKillDayNum);
       

        cm.finishBrokecarDayNum += finishedBox;
        cm.finishBrokecarHistoryNum += finishedBox;
        cm.isChengjiuConditionFinish(2, 2, cm.finishBrokecarHistoryNum);
        cm.isChengjiuConditionFinish(1, 2, cm.finishBrokecarDayNum);
    }

    /// <summary>
    /// Resets elapsed time, sets the clock and ModelTimer to t, loads the first map and shows the
    /// added seconds.
    /// </summary>
    public void setTime(int t) {
        matchUI.tmpT = 0;
        matchUI.time = t;
        ModelTimer = t;
        loadFirstMap();
        matchUI.setTip1Lab("增加游戏时间 " + t + "秒");

    }

    protected override void PreMatch_End() {
        reset();
    }

    protected override void matchChengjiu() {
        cjdo();
    }

    public void addTime(int t) {
        setTime(t);
    }
}
