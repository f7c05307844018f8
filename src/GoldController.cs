using UnityEngine;

public class GoldController : MatchControllderBase {
    protected delegate void tipMehod();

    protected tipMehod _tm;


    protected ConfigManager config = ConfigManager.getInstance();
   
   

    protected override void reset() {
        base.reset();
        // A limit time of zero falls back to 10 seconds.
        _allTime =  (_csv.limittime == 0)?10: _csv.limittime;
    }


    protected override bool checkMatchStatus() {
        if (MatchManager.instance.isMatching) {
            if (_player != null) {
                // While rule_id is -1, an empty clock is refilled.
                if (ui.time <= 0 && _player.rule_id == -1) { ui.time = _allTime; }
                ui.tmpT += Time.deltaTime;

                // Running out of time always ends the match as a three-star win.
                if (ui.time <= 0) {
                    _rankIndex = 3;
                    isSucceed = true;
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
