/*
 * Runs a timed match that ends when the clock runs out. reset loads the time limit into
 * ModelTimer. Each checkMatchStatus call while racing adds the frame time to tmpT and reports the
 * end once matchUI.time reaches zero.
 */
using UnityEngine;

public class GoldController : MatchControllderBase {
    protected delegate void tipMehod();

    protected tipMehod _tm;


    protected ConfigManager config = ConfigManager.GetInstance();
   
   

    public override void reset() {
        base.reset();
        // A limittime of 0 falls back to 10 seconds; any other value, such as 45, is used as it
        // is.
        ModelTimer =  (cfg.limittime == 0)?10: cfg.limittime;
    }


    protected override bool checkMatchStatus() {
        if (MatchManager.Instance.current.isRacing) {
            if (myCar != null) {
                // While curLap is -1, an empty clock is refilled.
                if (matchUI.time <= 0 && myCar.curLap == -1) { matchUI.time = ModelTimer; }
                matchUI.tmpT += Time.deltaTime;

                if (matchUI.time <= 0) {
                    _rankIndex = 3;
                    gameOver = true;
                    return true;
                }
            }
        }


        return false;
    }


    public void addTime(int t) {
    }


    protected override bool onlyShow() {
        return false;
    }

    protected override void cjdo() {

    }

    protected override void matchChengjiu() {

    }

    protected override void PreMatch_End() {
        reset();
    }


}
