using UnityEngine;

public class KillMatchController : MatchControllderBase {
    ConfigManager config = ConfigManager.getInstance();
    int _frame_old=-1; 

    

    protected override void reset() {
        base.reset();
        _allTime = _csv.limittime;
    }


    protected override bool checkMatchStatus() {
        
        // This refill happens even when no match is running.
        if (ui.time <= 0 && _player.rule_id==-1) { ui.time = _allTime; }

        if (isMatching) {
            // Rank is the number of thresholds the kill count reaches, checked from the highest.
            // With star1 5, star2 10, star3 15 and 12 kills, the rank is 2.
            int frame = calRank();

            _rankIndex = frame;
            // The tip shows only when the rank changes. Rank n shows the kill target for star n+1.
            if (_frame_old!= _rankIndex) {
                _frame_old = _rankIndex;
                if (_frame_old == 0) {
                    ui.openTipLab("1星目标 ", _csv.star1num.ToString());
                    ui.quanNum1L.text = _csv.star1num.ToString();
                } else if (_frame_old == 1) {
                    ui.openTipLab("2星目标 ", _csv.star2num.ToString());
                    ui.quanNum1L.text = _csv.star2num.ToString();
                } else if (_frame_old == 2) {
                    ui.openTipLab("3星目标 ", _csv.star3num.ToString());
                    ui.quanNum1L.text = _csv.star3num.ToString();
                }
            }
         
            string kn = _killEnemyNum.ToString();
            
            ui.quanNum2L.text = kn.ToString();
                
            ui.tmpT += Time.deltaTime;

           
            // At time out, one or more stars counts as a win.
            if (ui.time <= 0) {
                if (frame>0) {
                    isSucceed = true;

                }else { isSucceed = false; }

                
                return true;
            }
        }

        return false;
    }

    int calRank() {
        if (_killEnemyNum >= _csv.star3num) { return 3; }
        if (_killEnemyNum >= _csv.star2num) { return 2; }
        if (_killEnemyNum >= _csv.star1num) { return 1; }
        return 0;
    }


    protected override bool onlyShow() {
        return false;
    }

    /// <summary>
    /// Adds one to the kill-match counters (key 1) and adds this match's kills to both scores (key
    /// 2).
    /// </summary>
    protected override void cjdo() {
        _config.killEnemyNum++;
        _config.killEnemyAllNum++;

        _config.PlayerPrefsSetInt(2, 1, _config.killEnemyAllNum);
        _config.PlayerPrefsSetInt(1, 1, _config.killEnemyNum);
       

        _config.score += _killEnemyNum;
        _config.nowScore += _killEnemyNum;
        _config.PlayerPrefsSetInt(2, 2, _config.nowScore);
        _config.PlayerPrefsSetInt(1, 2, _config.score);
    }

    /// <summary>
    /// Resets elapsed time, sets the clock and _allTime to t, loads the first map and shows the
    /// added seconds.
    /// </summary>
    public void setTime(int t) {
        ui.tmpT = 0;
        ui.time = t;
        _allTime = t;
        loadFirstMap();
        ui.setTip1Lab("增加游戏时间 " + t + "秒");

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
