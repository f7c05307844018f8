using UnityEngine;

public class AddTimeMatchController : MatchControllderBase {
    int _frame;
    int _frame_old=-1;



    protected ConfigManager config = ConfigManager.getInstance();
    public AddTimeMatchController() {

    }
    void idle() { }
    protected override void reset() {

        base.reset();
    }

    /// <summary>
    /// Returns true once the match is over, with isSucceed and _rankIndex holding the result. Each
    /// change of rule_id is handled only once, through _frame_old.
    /// </summary>
    protected override bool checkMatchStatus() {
        if (MatchManager.instance.isMatching) {

            // While rule_id is -1, the clock is kept at the full time.
            if (_player != null && _player.rule_id==-1) { ui.time = _allTime; }
            if (_player != null) {
                _frame = _player.rule_id;
                if (_frame_old != _frame) {
                    _frame_old = _frame;

                    if (_frame_old == 0) {

                        ui.tmpT = 0;
                        ui.rankL.text = "1星目标";
                        ui.quanNum1L.text = "1";
                        // Each star stage adds its starN value to _allTime. For example, a start
                        // of 60, then star1num 30 and star2num 20, gives 110.
                        _allTime += _csv.star1num;
                        ui.rankNumL.text = _csv.star1num.ToString();
                        ui.openTipLab("1星目标 ", "+" + _csv.star1num);

                    }else if (_frame_old == 1) {
                        ui.rankL.text = "2星目标";
                        ui.quanNum1L.text = "2";
                        _allTime += _csv.star2num;
                        ui.rankNumL.text = _csv.star2num.ToString();
                        ui.openTipLab("2星目标 ", "+" + _csv.star2num);

                    }else if (_frame_old == 2) {
                        ui.rankL.text = "3星目标";
                        ui.quanNum1L.text = "3";
                        _allTime += _csv.star3num;
                        ui.rankNumL.text = _csv.star3num.ToString();
                        ui.openTipLab("3星目标 ", "+" + _csv.star3num);

                    }
                    
                }
            }

            // Nothing is judged before the first stage is reached.
            if (_frame_old >= 0) {
                ui.tmpT += Time.deltaTime;

                // If time runs out in stage 0, the match is lost with no star. In stage 1 or 2 it
                // is won with that many stars.
                if (ui.time <= 0 && _frame_old==0) {
                    _rankIndex = 0;
                    isSucceed = false;
                    return true;
                }
                if (ui.time <= 0 && _frame_old == 1) {
                    isSucceed = true; _rankIndex = 1;
                    return true;
                }
                if (ui.time <= 0 && _frame_old == 2) {
                    isSucceed = true; _rankIndex = 2;
                    return true;
                }

                // Reaching stage 3 wins with three stars at once, whatever time is left.
                if (_frame_old == 3) {
                    isSucceed = true; _rankIndex = 3;
                    return true;
                }
            }
            
        }


        return false;
    }
    int calRank() {
        if (ui.tmpT <= _csv.star3num) { return 3; }
        if (ui.tmpT <= _csv.star2num) { return 2; }
        if (ui.tmpT <= _csv.star1num) { return 1; }

        return 0;


    }
    /// <summary>
    /// Restarts the clock. Elapsed time and the trigger time go to zero, and both the shown time
    /// and _allTime take t before the first map loads.
    /// </summary>
    public void setTime(int t) {
        _trigerTime = 0;
        NewMatchUI mui = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
        mui.tmpT = 0f;
        mui.time = _allTime = t;
        loadFirstMap();
    }
    protected override bool onlyShow() {
        return false;
    }

    /// <summary>
    /// Counts one finished add-time match in the session and total counters, saved under key 19.
    /// </summary>
    protected override void cjdo() {
        _config.addTimeNum++;
        _config.addTimeAllNum++;
        _config.PlayerPrefsSetInt(2, 19, _config.addTimeAllNum);
        _config.PlayerPrefsSetInt(1, 19, _config.addTimeNum);
    }

    protected override void PreMatch_End() {
        reset();
    }

    public void addTime(int t) {
        setTime(t);
    }

    protected override void matchChengjiu() {
        cjdo();
    }
}
