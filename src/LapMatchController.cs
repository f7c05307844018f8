using UnityEngine;

public class LapMatchController : MatchControllderBase {
    ConfigManager config = ConfigManager.GetInstance();
    // Time the player crossed the finish; the result is taken a second later.
    float _winTimeStamp;
    


    protected override bool checkMatchStatus() {
        // The race is finished once curLap reaches finishLapNum.
        if (myCar.curLap >= cfg.finishLapNum) {
            // The first frame past the finish records the time, and the result is decided one
            // second later.
            if (_winTimeStamp == 0) { _winTimeStamp = Time.time; }

            if (Time.time - _winTimeStamp < 1) { return false; }



            int place = getCurrentIndex();
            // Places 1 to 3 win, giving three, two or one star, which is stored for the current
            // map. Any worse place loses.
            if (place <=3) {
                if (place == 1) {
                    config.setPrefsLevelStar(config.currLevel, 3);
                    _rankIndex = 3;
                } else if (place == 2) {
                    config.setPrefsLevelStar(config.currLevel, 2);
                    _rankIndex = 2;
                }else  if (place == 3) {
                    config.setPrefsLevelStar(config.currLevel, 1);
                    _rankIndex = 1;
                }
                gameOver = true;

            } else {
                gameOver = false;
            }

            return true;
        }


        return false;

    }

    int rankF(int index) {
        if (index == 3) {
            return 1;
        }else if (index == 2) {
            return 2;
        }else if (index == 1) {
            return 3;
        }
        return 0;
    }

    protected override bool onlyShow() {
        return false;
    }

    /// <summary>
    /// Counts one finished lap match in the day and history counters, achievement condition 18.
    /// </summary>
    protected override void cjdo() {
        cm.finishLapDayNum++;
        cm.finishLapHistoryNum++;
        cm.isChengjiuConditionFinish(2, 18, cm.finishLapHistoryNum);
        cm.isChengjiuConditionFinish(1, 18, cm.finishLapDayNum);
    }

    protected override void matchChengjiu() {
        cjdo();
    }
}
