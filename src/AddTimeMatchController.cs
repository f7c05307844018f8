using UnityEngine;

public class AddTimeMatchController : MatchControllderBase {
    int _lap;
    int _lastLap=-1;
    // Trigger time, cleared by setTime.
    float _trigerTime;



    protected ConfigManager config = ConfigManager.GetInstance();
    public AddTimeMatchController() {

    }
    void idle() { }
    public override void reset() {

        base.reset();
    }

    /// <summary>
    /// Returns true once the match is over, with gameOver and _rankIndex holding the result. Each
    /// change of curLap is handled only once, through _lastLap.
    /// </summary>
    protected override bool checkMatchStatus() {
        if (MatchManager.Instance.current.isRacing) {

            // While curLap is -1, the clock is kept at the full time.
            if (myCar != null && myCar.curLap==-1) { matchUI.time = ModelTimer; }
            if (myCar != null) {
                _lap = myCar.curLap;
                if (_lastLap != _lap) {
                    _lastLap = _lap;

                    if (_lastLap == 0) {

                        matchUI.tmpT = 0;
                        matchUI.rankL.text = "1星目标";
                        matchUI.quanNum1L.text = "1";
                        // Each star stage adds its starN value to ModelTimer. For example, a start
                        // of 60, then star1num 30 and star2num 20, gives 110.
                        ModelTimer += cfg.star1num;
                        matchUI.rankNumL.text = cfg.star1num.ToString();
                        matchUI.openTipLab("1星目标 ", "+" + cfg.star1num);

                    }else if (_lastLap == 1) {
                        matchUI.rankL.text = "2星目标";
                        matchUI.quanNum1L.text = "2";
                        ModelTimer += cfg.star2num;
                        matchUI.rankNumL.text = cfg.star2num.ToString();
                        matchUI.openTipLab("2星目标 ", "+" + cfg.star2num);

                    }else if (_lastLap == 2) {
                        matchUI.rankL.text = "3星目标";
                        matchUI.quanNum1L.text = "3";
                        ModelTimer += cfg.star3num;
                        matchUI.rankNumL.text = cfg.star3num.ToString();
                        matchUI.openTipLab("3星目标 ", "+" + cfg.star3num);

                    }
                    
                }
            }

            // Nothing is judged before the first stage is reached.
            if (_lastLap >= 0) {
                matchUI.tmpT += Time.deltaTime;

                // If time runs out in stage 0, the match is lost with no star. In stage 1 or 2 it
                // is won with that many stars.
                if (matchUI.time <= 0 && _lastLap==0) {
                    _rankIndex = 0;
                    gameOver = false;
                    return true;
                }
                if (matchUI.time <= 0 && _lastLap == 1) {
                    gameOver = true; _rankIndex = 1;
                    return true;
                }
                if (matchUI.time <= 0 && _lastLap == 2) {
                    gameOver = true; _rankIndex = 2;
                    return true;
                }

                // Reaching stage 3 wins with three stars at once, whatever time is left.
                if (_lastLap == 3) {
                    gameOver = true; _rankIndex = 3;
                    return true;
                }
            }
            
        }


        return false;
    }
    int calRank() {
        if (matchUI.tmpT <= cfg.star3num) { return 3; }
        if (matchUI.tmpT <= cfg.star2num) { return 2; }
        if (matchUI.tmpT <= cfg.star1num) { return 1; }

        return 0;


    }
    /// <summary>
    /// Restarts the clock. Elapsed time and the trigger time go to zero, and both the shown time
    /// and ModelTimer take t before the first map loads.
    /// </summary>
    public void setTime(int t) {
        _trigerTime = 0;
        NewMatchUI mui = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
        mui.tmpT = 0f;
        mui.time = ModelTimer = t;
        loadFirstMap();
    }
    protected override bool onlyShow() {
        return false;
    }

    /// <summary>
    /// Counts one finished add-time match in the day and history counters, achievement condition 19.
    /// </summary>
    protected override void cjdo() {
        cm.finishTimeDayNum++;
        cm.finishTimeHistoryNum++;
        cm.isChengjiuConditionFinish(2, 19, cm.finishTimeHistoryNum);
        cm.isChengjiuConditionFinish(1, 19, cm.finishTimeDayNum);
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
