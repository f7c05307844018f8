/*
 * Keeps the player's saved progress in PlayerPrefs, loads the game's JSON config tables from
 * Resources with LitJson, and decides when chengjiu entries become finished. Awake stores a static
 * instance that other code reaches through GetInstance. Start then totals stars, loads every
 * config table and rebuilds chengjiu state, in that order because the rebuild reads _cjsCfgs.
 * Gameplay code changes counters or currency through properties whose setters call PlayerPrefs
 * directly, and helper methods pass the new totals to isChengjiuConditionFinish, which marks
 * matching CjConfig entries and appends them to stored ID_flag lists. Several stored lists are
 * comma-terminated strings, so their Split results end in an empty element that the loops skip.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Most properties follow one pattern: the getter reloads its PlayerPrefs key into a private
/// backing field and returns it, and the setter writes the field and the key together. The backing
/// fields are therefore only caches of the last read or write. Code that reads a field directly,
/// such as achievementValue for flags 15 and 35, depends on resetChengjiuNum or an earlier getter
/// having loaded it.
/// </summary>
public class ConfigManager : MonoBehaviour {
    /// <summary>
    /// Length of every per-car table below and the bound of the carlevel and biglevel loops. The
    /// tili setter and the daily refill in getFinishDayChengjiu also use it as the tili ceiling.
    /// </summary>
    public const int TOTALCARS = 10;
    private ExitUI exitUI;
    private MatchSzUI matchSzUI;
    public static int selectedLevel;
    /// <summary>
    /// Config tables filled by LoadAllResourceConfigObjects. A table whose asset is missing or
    /// fails to parse keeps whatever it held before, which is null on the first load.
    /// </summary>
    public CarsConfig _carsCfgs;
    public LevelsConfig _levelsCfgs;
    public CjsConfig _cjsCfgs;
    public TasksConfig _tasksCfgs;
    public PagesConfig _pagesCfgs;
    public AicarsConfig _aicarsCfgs;
    public PvpsConfig _pvpsCfgs;
    public ItemsConfig _itemCfgs;
    public QianghuasConfig _qianghuaCfgs;
    /// <summary>
    /// First ConfigManager to run Awake; GetInstance returns it.
    /// </summary>
    private static ConfigManager instance;
    /// <summary>
    /// Unlocked car IDs from the comma-terminated unlockcar string. Every ID is written followed by
    /// a comma, so the last element is the empty text after it. Loops therefore stop at Length - 1,
    /// and Length - 1 is the number of unlocked cars: "0,3," splits into three elements and counts
    /// two.
    /// </summary>
    public string[] _cars;
    /// <summary>
    /// ID_flag entries split from the historyChengjiu and dayChengjiu strings, with the same empty
    /// last element. Flag 0 means finished, and 1 means isLinqu has been set.
    /// </summary>
    public string[] finishHistoryStrings;
    public string[] finishDayStrings;
    private int libaoFlag;
    private int mIndex;
    private int mGoldticket;
    public int selectIndex;
    public int bigLevelIndex;
    public int headIndex;
    public int boardIndex;
    private int mBuyMeiritehui;
    private int totalQianDao;
    private int useMoneyHistoryNum;
    private int mDayFistStarBonus;
    private int firstHistoryBooldBonus;
    private int mStrongCarHistoryNum;
    private int mStrongCarDayNum;
    private int mStarCountNum;
    private int mShijiaNum;
    private string qiandaoDate;
    private int mCurrItem1;
    private int mCurrItem2;
    private int mCurrItem3;
    private int mMoneyLeiji;
    private int mIsNewPlayer;
    private int mBelongs;
    private int mDiamond;
    private int mExp;
    private int mPlayerLevel;
    private int mRank;
    private DateTime dateTime;
    private bool bBuyMonthCardBool;
    private int mCurrLevel;
    private int mLevel;
    private int mHuanyipi;
    private int mTiliNum;
    private int currFinishJinjiDayNum;
    private int currFinishJinjiHistoryNum;
    private int currFinishKillDayNum;
    private int currFinishKillHistoryNum;
    private int currFinishLapDayNum;
    private int currFinishLapHistoryNum;
    private int currFinishPaokuDayNum;
    private int currFinishPaokuHistoryNum;
    private int currFinishTimeDayNum;
    private int currFinishTimeHistoryNum;
    private int currFinishSyDayNum;
    private int currFinishSyHistoryNum;
    private int currFinishBrokecarDayNum;
    private int currFinishBrokecarHistoryNum;
    private int currFinishTaotaiDayNum;
    private int currFinishTaotaiHistoryNum;
    private int currFinishChoujiangDayNum;
    private int currFinishChoujiangHistoryNum;
    private int currFinishUseDiamondDayNum;
    private int currFinishUseDiamondHistoryNum;
    private int currMoneyNum;
    private int currDiamondNum;
    private int currFinishRenwuDayNum;
    private int currFinishXiaohaoDaojuHistoryNum;
    private int currFinishXiaohaoDaojuDayNum;
    private int currFinishXiaohaoSKill1HistoryNum;
    private int currFinishXiaohaoSKill2HistoryNum;
    private int currFinishXiaohaoSKill3HistoryNum;
    private int currFinishSpeedBoardDayNum;
    private int currFinishSpeedBoardHistoryNum;
    private int currFinishTreasureHistoryNum;
    public int mDayStongCarNUm;
    public int mHistoryStongCarNum;
    public int mFirstHistoryNum;
    public int mMoneyCount;
    public int mDiamondCount;
    public int mCountUsedDiamond;
    public int mDayFinishUseDiamondNum;
    public int mDayFinishChoujiangNum;
    public int mFinishTaotaiDayNum;
    public int mFinishJinjiDayNum;
    public int mFinishKillDayNum;
    public int mFinishLapDayNum;
    public int mFinishSyDayNum;
    public int mHistoryQiandaoNum;
    public string nickName = string.Empty;

    /// <summary>
    /// Per-car stats indexed by car position 0 to TOTALCARS - 1. Each of these nine arrays holds
    /// exactly TOTALCARS (10) entries, so adding a car means extending every array and the constant
    /// together.
    /// </summary>
    public static float[] CarsAccs = new float[] { 5.55f, 5.27f, 5.02f, 3.85f, 3.18f, 2.91f, 2.56f, 2.36f, 2.25f, 2.09f };
    public static float[] CarsDecs = new float[] { -0.3f, -0.23f, -0.24f, -0.23f, -0.24f, -0.25f, -0.25f, -0.26f, -0.27f, -0.28f };
    public static int[] CarsHandles = new int[] { 10, 5, 5, 6, 6, 6, 6, 7, 7, 10 };
    public static int[] CarsMaxHandles = new int[] { 10, 5, 5, 6, 6, 6, 7, 7, 7, 10 };
    public static int[] CarsNitros = new int[] { 0, 5, 6, 6, 7, 7, 7, 7, 8, 10 };
    public static int[] CarsSkills = new int[] { 2, 3, 3, 3, 3, 3, 3, 3, 3, 4 };
    public static int[] CarsPages = new int[] { 150, 170, 200, 250, 280, 300, 350, 360, 380, 450 };
    public static int[] CarsTypes = new int[] { 0, 1, 1, 1, 2, 2, 1, 1, 2, 1 };
    public static int[] CarsSkillTypes = new int[] { 0, 1, 1, 0, 2, 2, 2, 2, 2, 2 };
    /// <summary>
    /// Experience needed per level. The exp setter subtracts it once when the stored total reaches
    /// it.
    /// </summary>
    public static int EXP_LEVELUP = 1000;
    public static bool debugMode = false;

    /// <summary>
    /// Only the first instance is stored. A later copy still runs its own Start, but GetInstance
    /// keeps returning the first one.
    /// </summary>
    private void Awake() {
        if (instance == null) {
            instance = this;
        }
    }
    /// <summary>
    /// Order matters here. getHistoryStarCount only reads PlayerPrefs, while initFinishChengjiu
    /// reads _cjsCfgs, which is null until LoadAllResourceConfigObjects fills it.
    /// </summary>
    private void Start() {
        getHistoryStarCount();
        LoadAllResourceConfigObjects();
        initFinishChengjiu();
        // The idx getter reloads mIndex from the idx key, so this leaves mIndex equal to the
        // stored selection, or 0 if none was ever stored.
        mIndex = idx;
        // Counts launches: the getter reads enterCount and the setter stores that value plus one.
        enterCount += 1;

    }
    /// <summary>
    /// Starts true and is set back to true by toPage.
    /// </summary>
    private bool isFirstIn = true;

    /// <summary>
    /// Marks the next entry as a first one and asks GameFacadeManager to reset its data.
    /// </summary>
    private void toPage() {
        isFirstIn = true;
        GameFacadeManager.Instance.ResetData();

    }

    public void resetAll() {
       
        //思嘉数量清零
        shijiaNum = 0;

        // reset itself does not touch shijiaNum, so resetAll is the path that clears both.
        reset();
    }
    /// <summary>
    /// Seeds the unlock list when it is empty, then copies exp and playerLevel into their cached
    /// fields.
    /// </summary>
    private void loadPrefs() {
        string unlockcars = PlayerPrefs.GetString("unlockcar", string.Empty);
        // An empty stored list means no car has been unlocked yet, so car 0 is unlocked by
        // default.
        if (unlockcars == string.Empty) {
            setUnlockCar(0);
        }

        // Both getters already assign these fields; the assignments just keep them equal to
        // PlayerPrefs.
        mExp = exp;
        mPlayerLevel = playerLevel;
    }
    /// <summary>
    /// Wipes saved progress: money, rank, the new-player flag, chengjiu counters and lists, the
    /// three item keys, finished levels, stars, unlocked cars, car levels and biglevel unlocks.
    /// clearChengjiuNum runs first; it already clears the unlockcar and carlevel keys and reloads
    /// _cars. The later writes repeat those clears, and _cars stays as clearChengjiuNum loaded it,
    /// a single empty element.
    /// </summary>
    public void reset() {

        // Written directly because the belongs setter adds a delta and rejects results below zero,
        // so it cannot set the total to 0.
        PlayerPrefs.SetInt("money", 0);
        // This is the same value the playerRank getter returns when no rank is stored.
        playerRank = 1000000;//排名
        isNewPlayer = 0;

        clearChengjiuNum();

        libao = 0;
        // These item keys are separate from the currItem1-3 keys that the item properties read and
        // write.
        PlayerPrefs.SetInt("item1", 1);
        PlayerPrefs.SetInt("item2", 1);
        PlayerPrefs.SetInt("item3", 1);

        PlayerPrefs.SetInt("finishlevel", 0);
        // Clears star_0 to star_60 inclusive, 61 keys. getHistoryStarCount and getChapterStarCount
        // read these by level number.
        for (int i = 0; i <= 60; i++) {
            PlayerPrefs.SetInt("star_" + i.ToString(), 0);
        }
        PlayerPrefs.SetString("unlockcar", string.Empty);


        // Car positions 0 to TOTALCARS - 1, matching the static per-car tables.
        for (int i = 0; i < TOTALCARS; i++) {
            PlayerPrefs.SetInt("carlevel" + i, 0);
        }

        // biglevel keys are numbered from 1, so this loop clears biglevel_1 to biglevel_10.
        for (int i = 1; i <= TOTALCARS; i++) {
            PlayerPrefs.SetInt("biglevel_" + i, 0);
        }
    }

   
    public int libao {
        get {
            // The getter always reloads from PlayerPrefs; an unset key reads 0.
            libaoFlag = PlayerPrefs.GetInt("libao");
            return libaoFlag;
        }
        set {
            libaoFlag = value;
            // A value of 1 also relabels the car port button when that screen exists; any other
            // value is only stored.
            if (libaoFlag == 1) {
                if (UICarPort.Instance != null) {
                    UICarPort.Instance.fuckL.text = "金币大礼包";
                }

            }
            PlayerPrefs.SetInt("libao", libaoFlag);
        }
    }

    //选中思嘉数量
    public int idx {
        // Reads with an explicit default of 0, which Start copies into mIndex.
        get {
            mIndex = PlayerPrefs.GetInt("idx", 0);
            return mIndex;
        }
        set {
            mIndex = value;
            PlayerPrefs.SetInt("idx", mIndex);
        }
    }

    /// <summary>
    /// This is a plain stored value. The setter replaces it rather than adding to it, and logs
    /// every write.
    /// </summary>
    public int goldticket {
        get {
            mGoldticket = PlayerPrefs.GetInt("goldticket");
            return mGoldticket;
        }
        set {
            mGoldticket = value;
            Debug.Log("Ticket  " + mGoldticket);
            PlayerPrefs.SetInt("goldticket", mGoldticket);
        }
    }


    //优惠
    public int buyTotalDiamondChengjiu {
        // Stored under the buyMeiritehui key; achievementValue returns it for flag 34.
        get {
            mBuyMeiritehui = PlayerPrefs.GetInt("buyMeiritehui");
            return mBuyMeiritehui;
        }
        set {
            mBuyMeiritehui = value;
            PlayerPrefs.SetInt("buyMeiritehui", mBuyMeiritehui);
        }
    }
    
    //签到
    public int historyQiandaoChengjiu {
        get {
            totalQianDao = PlayerPrefs.GetInt("qiandaoHistoryNum");
            return totalQianDao;
        }
        set {
            // Adds the assigned value to totalQianDao instead of replacing it. clearChengjiuNum
            // zeroes the key by assigning the negated current total: the getter first loads the
            // stored count N into totalQianDao, and the setter then adds -N.
            totalQianDao += value;
            PlayerPrefs.SetInt("qiandaoHistoryNum", totalQianDao);
        }
    }
    public int useMoneyHistoryChengjiu {
        get {
            useMoneyHistoryNum = PlayerPrefs.GetInt("useMoneyHistoryNum");
            return useMoneyHistoryNum;
        }
        set {
            // Same additive rule as historyQiandaoChengjiu, applied to the useMoneyHistoryNum
            // field.
            useMoneyHistoryNum += value;
            PlayerPrefs.SetInt("useMoneyHistoryNum", useMoneyHistoryNum);
        }
    }

    //首次获得星星strong
    public int firstStarBonus {
        // Day value: clearDayChengjiu zeroes it on a new date, and achievementValue returns it for
        // flag 30.
        get {
            mDayFistStarBonus = PlayerPrefs.GetInt("firstStarBonus");
            return mDayFistStarBonus;
        }
        set {
            mDayFistStarBonus = value;
            PlayerPrefs.SetInt("firstStarBonus", mDayFistStarBonus);
        }
    }

    //首次获得星星strong
    public int firstHistoryStarBonus {
        // The date check does not reset this one; clearChengjiuNum zeroes it. achievementValue
        // returns it for flag 31.
        get {
            firstHistoryBooldBonus = PlayerPrefs.GetInt("firstHistoryBonus");
            return firstHistoryBooldBonus;
        }
        set {
            firstHistoryBooldBonus = value;
            PlayerPrefs.SetInt("firstHistoryBonus", firstHistoryBooldBonus);
        }
    }

    /// <summary>
    /// For flag 16, achievementValue returns this for any sType other than 1, and
    /// daystrongCarChengjiu for sType 1. Only the day one is zeroed on a new date.
    /// </summary>
    public int historystrongCarChengjiu {
        get {
            mStrongCarHistoryNum = PlayerPrefs.GetInt("strongCarHistoryNum");
            return mStrongCarHistoryNum;
        }
        set {
            mStrongCarHistoryNum = value;
            PlayerPrefs.SetInt("strongCarHistoryNum", mStrongCarHistoryNum);
        }
    }

    public int daystrongCarChengjiu {
        get {
            mStrongCarDayNum = PlayerPrefs.GetInt("strongCarDayNum");
            return mStrongCarDayNum;
        }
        set {
            mStrongCarDayNum = value;
            PlayerPrefs.SetInt("strongCarDayNum", mStrongCarDayNum);
        }
    }


    /// <summary>
    /// Cached star total written by getHistoryStarCount; setPrefsLevelStar does not update it.
    /// </summary>
    public int starCount {
        get {
            mStarCountNum = PlayerPrefs.GetInt("starCountNum");
            return mStarCountNum;
        }
        set {
            mStarCountNum = value;
            PlayerPrefs.SetInt("starCountNum", mStarCountNum);
        }
    }
    /// <summary>
    /// Sums the stars of levels 1 through finishlevel and stores the total in starCount. With
    /// finishlevel 3 and stored stars 3, 2 and 0, it returns and saves 5. A finishlevel of 0 gives
    /// 0.
    /// </summary>
    public int getHistoryStarCount() {
        int starNum = 0;
        for (int i = 1; i <= finishlevel; i++) {
            starNum += ConfigManager.GetInstance().getPrefsLevelStar(i);
        }
        starCount = starNum;
        return starNum;
    }
    //获取章节星星
    public int getChapterStarCount(int preIndex,int lastIndex) {
        int starNum = 0;
        // Both bounds are inclusive: preIndex 1 and lastIndex 8 add the stars of eight levels. A
        // preIndex above lastIndex returns 0.
        for (int i = preIndex; i <= lastIndex; i++) {
            starNum += ConfigManager.GetInstance().getPrefsLevelStar(i);
        }
        return starNum;
    }
    //获取每台车等级
    public int getCarLevel(int pos) {
        // Keys are carlevel followed by the position with no separator, carlevel0 to carlevel9; an
        // unset key reads 0.
        return PlayerPrefs.GetInt("carlevel" + pos);
    }

    /// <summary>
    /// Replaces the stored level outright; no range is checked.
    /// </summary>
    public void setCarLevel(int pos, int level) {
        PlayerPrefs.SetInt("carlevel" + pos, level);
    }

    public int shijiaNum {
        get {
            // Reads with an explicit default of 0. resetAll zeroes this key and reset leaves it
            // alone.
            mShijiaNum = PlayerPrefs.GetInt("shijiaNum", 0);
            return mShijiaNum;
        }
        set {
            mShijiaNum = value;
            PlayerPrefs.SetInt("shijiaNum", mShijiaNum);
        }
    }

    /// <summary>
    /// The getter returns the raw comma-terminated list of stored qiandao dates that
    /// getCurrQianDaoDay parses.
    /// </summary>
    public string qiadaoDate {
        get {
            qiandaoDate = PlayerPrefs.GetString("qiadaoDate");
            return qiandaoDate;
        }
        set {
            // The setter appends rather than replaces: assigning a date string adds that text and
            // a comma to the stored list.
            string currDate = PlayerPrefs.GetString("qiadaoDate");
            currDate += value;
            currDate += ",";
            PlayerPrefs.SetString("qiadaoDate", currDate);
        }
    }
    //累计签到
    public int getCurrQianDaoDay() {
        // Counts the current run of consecutive qiandao days from the stored list. Three entries
        // one day apart split into four elements, the last one empty. The loop compares the first
        // with the second, then the second with the third, and the count rises from 1 to 3.
        string date = PlayerPrefs.GetString("qiadaoDate");
        string[] dates = date.Split(',');

        int currday = 1;
        int nextIndex = 0;
        // Two elements or fewer means at most one stored date plus the empty trailing element, so
        // there is no pair to compare. An empty list splits into one element and also returns 1.
        if (dates.Length <= 2) {
            return currday;
        }
        for (int i = 0; i < dates.Length - 1; i++) {
            nextIndex = i + 1;
            // Convert.ToDateTime parses with the current culture, so stored entries must be in a
            // form that culture reads, such as the Year-Month-Day text built below.
            DateTime fromDate = Convert.ToDateTime(dates[i]);
            DateTime toDate = Convert.ToDateTime(dates[nextIndex]);
            TimeSpan t = toDate.Subtract(fromDate);
            // Only a gap of exactly one whole day extends the run. The same day stored twice gives
            // 0 and a skipped day gives 2; both restart it.
            if (t.Days == 1) {
                currday++;
            }
            else {
                // A broken run replaces the whole list with today's date alone, built as
                // Year-Month-Day without zero padding and followed by a comma, and reports day 1.
                currday = 1;
                DateTime time = DateTime.Now;
                string currDay = time.Year + "-" + time.Month + "-" + time.Day;
                currDay += ",";
                PlayerPrefs.SetString("qiadaoDate", currDay);
                return 1;
            }
            // Stops once the last real date has been compared, so the empty trailing element never
            // reaches Convert.ToDateTime.
            if (nextIndex == dates.Length - 2) {
                break;
            }
        }
        // Reaching 7 empties the list so the next run starts from scratch; this call still returns
        // 7.
        if (currday == 7) {
            PlayerPrefs.SetString("qiadaoDate", string.Empty);
        }
        // A run longer than 7 stored dates is reported as day 1.
        if (currday > 7) {
            return 1;
        }
        return currday;

    }
    //金牌1数量改变
    public int currItem1 {
        get {
            mCurrItem1 = PlayerPrefs.GetInt("currItem1");
            return mCurrItem1;
        }
        // The assigned value is a change, not a new total. The setter ignores any change that
        // would drop the count below zero.
        set {
            int itemCount = PlayerPrefs.GetInt("currItem1");
            itemCount += value;
            if (itemCount < 0) {
                return;
            }
            mCurrItem1 = itemCount;

            PlayerPrefs.SetInt("currItem1", mCurrItem1);
        }
    }

    //金牌2数量改变
    public int currItem2 {
        get {
            mCurrItem2 = PlayerPrefs.GetInt("currItem2");
            return mCurrItem2;
        }
        // Same delta rule as currItem1, on the currItem2 key. With 2 stored, assigning -3 would
        // give -1, so nothing is written and the count stays 2.
        set {
            int itemCount = PlayerPrefs.GetInt("currItem2");
            itemCount += value;
            if (itemCount < 0) {
                return;
            }
            mCurrItem2 = itemCount;

            PlayerPrefs.SetInt("currItem2", mCurrItem2);
        }
    }

    //金牌3数量改变
    public int currItem3 {
        get {
            mCurrItem3 = PlayerPrefs.GetInt("currItem3");
            return mCurrItem3;
        }
        // Same delta rule on the currItem3 key; assigning 0 rewrites the unchanged count.
        set {
            int itemCount = PlayerPrefs.GetInt("currItem3");
            itemCount += value;
            if (itemCount < 0) {
                return;
            }
            mCurrItem3 = itemCount;

            PlayerPrefs.SetInt("currItem3", mCurrItem3);
        }
    }
    //累计获得金额
    public int leijimoney {
        get {
            mMoneyLeiji = PlayerPrefs.GetInt("leijimoney");
            return mMoneyLeiji;
        }
        set {
            mMoneyLeiji += value;
            PlayerPrefs.SetInt("leijimoney", mMoneyLeiji);
        }
    }

    //判断新玩家是否看过广告
    public int isNewPlayer {
        // reset writes 0 here.
        get {
            mIsNewPlayer = PlayerPrefs.GetInt("isNewPlayer");
            return mIsNewPlayer;
        }
        set {
            mIsNewPlayer = value;
            PlayerPrefs.SetInt("isNewPlayer", mIsNewPlayer);
        }
    }

    //进入游戏次数
    public int enterCount {
        // Start adds one on every launch.
        get {
            return PlayerPrefs.GetInt("enterCount");
        }
        set {
            PlayerPrefs.SetInt("enterCount", value);
        }
    }

    //第一次点击开始游戏 0还没有
    public int firstEnterGame {
        get {
            return PlayerPrefs.GetInt("firstEnterGame");
        }
        set {
            PlayerPrefs.SetInt("firstEnterGame", value);
        }
    }

    //第一次比赛 0还没有
    public int firstMatch {
        get {
            return PlayerPrefs.GetInt("firstMatch");
        }
        set {
            PlayerPrefs.SetInt("firstMatch", value);
        }
    }

    //新手引导进度 0开始 2完成
    public int newHandTaskIndex {
        get {
            return PlayerPrefs.GetInt("newHandTaskIndex");
        }
        set {
            PlayerPrefs.SetInt("newHandTaskIndex", value);
        }
    }

    //购买金币次数
    public int buyGoldNum {
        get {
            return PlayerPrefs.GetInt("buyGoldNum");
        }
        set {
            PlayerPrefs.SetInt("buyGoldNum", value);
        }
    }

    //比赛中拾取技能次数
    public int curItemskill {
        get {
            return PlayerPrefs.GetInt("curItemskill");
        }
        set {
            PlayerPrefs.SetInt("curItemskill", value);
        }
    }

    public int IsCanShowAdd {
        get {
            return PlayerPrefs.GetInt("IsCanShowAdd");
        }
        set {
            PlayerPrefs.SetInt("IsCanShowAdd", value);
        }
    }

    //下一章节已开启
    public int IsNextPageOpened {
        get {
            return PlayerPrefs.GetInt("IsNextPageOpened");
        }
        set {
            PlayerPrefs.SetInt("IsNextPageOpened", value);
        }
    }

    //每日完成比赛次数
    public int daibiWinNum {
        // clearDayChengjiu zeroes this on a new date, and clearChengjiuNum zeroes it too.
        // curDopeWinNum below is zeroed only by clearChengjiuNum.
        get {
            return PlayerPrefs.GetInt("daibiWinNum");
        }
        set {
            PlayerPrefs.SetInt("daibiWinNum", value);
        }
    }

    //累计完成比赛次数
    public int curDopeWinNum {
        get {
            return PlayerPrefs.GetInt("curDopeWinNum");
        }
        set {
            PlayerPrefs.SetInt("curDopeWinNum", value);
        }
    }

    public int daibiMatchId;
    public int daibiMatchCurNum;

    //关卡对应的车ID 0没有
    public int GetLevelCarId(int levelId) {
        // Returns the boss field of the level's config, or 0 when the level has no config.
        // _levelsCfgs must already be loaded.
        LevelConfig cfg = _levelsCfgs.GetCfg(levelId);
        if (cfg == null) {
            return 0;
        }
        return cfg.boss;
    }

    //购买礼包后刷新车库
    public void UpdateCarChapter() {
        // Reloads _cars from the unlockcar key so that newly stored unlocks are seen, then
        // refreshes the car port buttons when that screen exists.
        getUnlockCar();
        if (UICarPort.Instance != null) {
            UICarPort.Instance.updateBtn();
        }
    }

    //////////////////////////////////////////////////
    //获得金额数量
    public int belongs {
        get {
            mBelongs = PlayerPrefs.GetInt("money");
            return mBelongs;
        }
        // Delta setter: with 500 stored, belongs = -200 leaves 300, while belongs = -600 is
        // ignored and leaves 500 untouched.
        set {
            int belongsValue = PlayerPrefs.GetInt("money");
            belongsValue += value;
            if (belongsValue < 0) {
                return;
            }

            mBelongs = belongsValue;
            // Only accepted negative changes count as spending. The absolute amount goes to
            // isXIaohaoMoneyChengjiu, which adds it to finishXiaohaoMoneyHistoryNum and checks
            // entries with sType 2 and condition 24.
            if (value < 0) {
                isXIaohaoMoneyChengjiu(Math.Abs(value));
            }
            // The top bar label is refreshed only while that page exists; the PlayerPrefs write
            // follows either way.
            if (UIManager.GetInstance().isExistPage(PageType.top)) {
                TopUI ui = UIManager.GetInstance().getUI(PageType.top) as TopUI;
                ui.jinbiL.text = string.Empty + mBelongs;
            }

            PlayerPrefs.SetInt("money", mBelongs);
        }
    }

    //获得钻石数量
    public int diamond {
        get {
            mDiamond = PlayerPrefs.GetInt("diamond");
            return mDiamond;
        }
        // Delta setter that rejects a result below zero. Unlike belongs it records no spending;
        // diamond use is counted only if isUseDaimondChengjiu or isXIaohaoDiamondChengjiu is
        // called separately.
        set {
            int diamondValue = PlayerPrefs.GetInt("diamond");
            diamondValue += value;
            if (diamondValue < 0) {
                return;
            }
            mDiamond = diamondValue;
            PlayerPrefs.SetInt("diamond", mDiamond);
        }
    }

    //获得经验数量
    public int exp {
        get {
            mExp = PlayerPrefs.GetInt("exp");
            return mExp;
        }
        // Delta setter: with 900 stored, exp = 250 reaches 1150, which is at least EXP_LEVELUP. So
        // 150 is stored and playerLevel rises by one. The subtraction happens at most once per
        // assignment.
        set {
            int expValue = PlayerPrefs.GetInt("exp");
            expValue += value;
            if (expValue >= EXP_LEVELUP) {
                expValue -= EXP_LEVELUP;
                // Reads and writes through the playerLevel property, so the stored level is raised
                // and the tip shows the new value.
                playerLevel++;
                GameFacadeManager.Instance.openTipTxt("恭喜升到"+playerLevel+"级");
            }
            mExp = expValue;
            PlayerPrefs.SetInt("exp", mExp);
        }
    }

    //玩家等级
    public int playerLevel {
        get {
            mPlayerLevel = PlayerPrefs.GetInt("playerLevel");
            return mPlayerLevel;
        }
        set {
            mPlayerLevel = value;
            PlayerPrefs.SetInt("playerLevel", mPlayerLevel);
        }
    }

    //玩家排名
    public int playerRank {
        // Returns 1000000 when no rank is stored, the same value reset writes.
        get {
            mRank = PlayerPrefs.GetInt("playerRank", 1000000);
            return mRank;
        }
        set {
            mRank = value;
            PlayerPrefs.SetInt("playerRank", mRank);
        }
    }

    public DateTime lastLoginTime {
        get {
            // Stored with DateTime.ToString and read back with Convert.ToDateTime, both under the
            // current culture. The stored text must therefore stay readable under the culture that
            // reads it.
            dateTime = Convert.ToDateTime(PlayerPrefs.GetString("lastLoginTime"));
            return dateTime;
        }
        set {
            dateTime = value;
            PlayerPrefs.SetString("lastLoginTime", dateTime.ToString());
        }
    }

    //判断是否购买月卡
    public bool BuyMonthCardBool {
        // Only a stored 1 counts as true; any other stored number reads as false.
        get {
            if (PlayerPrefs.GetInt("buyMonthCardBool") == 1) {
                return true;
            }
            return false;
        }
        set {
            bBuyMonthCardBool = value;
            PlayerPrefs.SetInt("buyMonthCardBool", 1);
        }
    }

    public int currLevel {
        get {
            // Defaults to 1 when unset; clearChengjiuNum and test also set it back to 1.
            mCurrLevel = PlayerPrefs.GetInt("currLevel", 1);
            return mCurrLevel;
        }
        set {
            mCurrLevel = value;
            PlayerPrefs.SetInt("currLevel", mCurrLevel);
        }
    }
    //获得关卡数量
    public int finishlevel {
        get {
            mLevel = PlayerPrefs.GetInt("finishlevel");
            return mLevel;
        }
        // The comparison uses the cached mLevel, loaded by the getter or by resetChengjiuNum. A
        // value equal to or below it is ignored and nothing is written.
        set {
            if (mLevel < value) {
                mLevel = value;
                PlayerPrefs.SetInt("finishlevel", mLevel);                
            }
        }
    }

    //获得换一批数量
    public int huanyipi {
        get {
            // getFinishDayChengjiu sets this to 1000 on each new date; the setter replaces the
            // stored value.
            mHuanyipi = PlayerPrefs.GetInt("huanyipi");
            return mHuanyipi;
        }
        set {
            mHuanyipi = value;
            PlayerPrefs.SetInt("huanyipi", mHuanyipi);
        }
    }

    //进入关卡扣除体力
    public int tili {
        get {
            mTiliNum = PlayerPrefs.GetInt("tili");
            return mTiliNum;
        }
        // Delta setter clamped to 0 through TOTALCARS. With 8 stored, adding 5 gives 13, which is
        // stored as 10; with 3 stored, subtracting 5 stores 0. The daily refill writes the key
        // straight to TOTALCARS instead.
        set {
            int tilis = value + PlayerPrefs.GetInt("tili");

            if (tilis >= TOTALCARS) {
                tilis = TOTALCARS;
            } else if (tilis <= 0) {
                tilis = 0;
            }
            mTiliNum = tilis;
            PlayerPrefs.SetInt("tili", mTiliNum);
        }

    }

    //判断对应的成就是否被完成-------------------------------------
    //完成进度

    public int finishJinjiDayNum {
        // The counters from here on come mostly in Day and History pairs. The date check in
        // getFinishDayChengjiu zeroes the Day keys through clearDayChengjiu and never the History
        // ones. Where achievementValue offers both, sType 1 selects the Day value. These setters
        // replace the stored value, so callers add with +=, which reads through the getter and
        // then writes.
        get {
            currFinishJinjiDayNum = PlayerPrefs.GetInt("finishJinjiDayNum");
            return currFinishJinjiDayNum;
        }
        set {
            currFinishJinjiDayNum = value;
            PlayerPrefs.SetInt("finishJinjiDayNum", currFinishJinjiDayNum);
        }
    }
    public int finishJinjiHistoryNum {
        get {
            currFinishJinjiHistoryNum = PlayerPrefs.GetInt("finishJinjiHistoryNum");
            return currFinishJinjiHistoryNum;
        }
        set {
            currFinishJinjiHistoryNum = value;
            PlayerPrefs.SetInt("finishJinjiHistoryNum", currFinishJinjiHistoryNum);
        }
    }

    //完成击杀数
    public int finishKillDayNum {
        get {
            currFinishKillDayNum = PlayerPrefs.GetInt("finishKillDayNum");
            return currFinishKillDayNum;
        }
        set {
            currFinishKillDayNum = value;
            PlayerPrefs.SetInt("finishKillDayNum", currFinishKillDayNum);
        }
    }
    public int finishKillHistoryNum {
        get {
            currFinishKillHistoryNum = PlayerPrefs.GetInt("finishKillHistoryNum");
            return currFinishKillHistoryNum;
        }
        set {
            currFinishKillHistoryNum = value;
            PlayerPrefs.SetInt("finishKillHistoryNum", currFinishKillHistoryNum);
        }
    }

    //拿到第一圈次数
    public int finishLapDayNum {
        get {
            currFinishLapDayNum = PlayerPrefs.GetInt("finishLapDayNum");
            return currFinishLapDayNum;
        }
        set {
            currFinishLapDayNum = value;
            PlayerPrefs.SetInt("finishLapDayNum", currFinishLapDayNum);
        }
    }
    public int finishLapHistoryNum {
        get {
            currFinishLapHistoryNum = PlayerPrefs.GetInt("finishLapHistoryNum");
            return currFinishLapHistoryNum;
        }
        set {
            currFinishLapHistoryNum = value;
            PlayerPrefs.SetInt("finishLapHistoryNum", currFinishLapHistoryNum);
        }
    }

    //跑酷次数
    public int finishPaokuDayNum {
        get {
            currFinishPaokuDayNum = PlayerPrefs.GetInt("finishPaokuDayNum");
            return currFinishPaokuDayNum;
        }
        set {
            currFinishPaokuDayNum = value;
            PlayerPrefs.SetInt("finishPaokuDayNum", currFinishPaokuDayNum);
        }
    }
    public int finishPaokuHistoryNum {
        get {
            currFinishPaokuHistoryNum = PlayerPrefs.GetInt("finishPaokuHistoryNum");
            return currFinishPaokuHistoryNum;
        }
        set {
            currFinishPaokuHistoryNum = value;
            PlayerPrefs.SetInt("finishPaokuHistoryNum", currFinishPaokuHistoryNum);
        }
    }
    //完成竞速次数
    public int finishTimeDayNum {
        get {
            currFinishTimeDayNum = PlayerPrefs.GetInt("finishTimeDayNum");
            return currFinishTimeDayNum;
        }
        set {
            currFinishTimeDayNum = value;
            PlayerPrefs.SetInt("finishTimeDayNum", currFinishTimeDayNum);
        }
    }
    public int finishTimeHistoryNum {
        get {
            currFinishTimeHistoryNum = PlayerPrefs.GetInt("finishTimeHistoryNum");
            return currFinishTimeHistoryNum;
        }
        set {
            currFinishTimeHistoryNum = value;
            PlayerPrefs.SetInt("finishTimeHistoryNum", currFinishTimeHistoryNum);
        }
    }


    //完成生案方式次数
    public int finishSyDayNum {
        get {
            currFinishSyDayNum = PlayerPrefs.GetInt("finishSyDayNum");
            return currFinishSyDayNum;
        }
        set {
            currFinishSyDayNum = value;
            PlayerPrefs.SetInt("finishSyDayNum", currFinishSyDayNum);
        }
    }
    public int finishSyHistoryNum {
        get {
            currFinishSyHistoryNum = PlayerPrefs.GetInt("finishSyHistoryNum");
            return currFinishSyHistoryNum;
        }
        set {
            currFinishSyHistoryNum = value;
            PlayerPrefs.SetInt("finishSyHistoryNum", currFinishSyHistoryNum);
        }
    }

    //完成摧毁车的次数
    public int finishBrokecarDayNum {
        get {
            currFinishBrokecarDayNum = PlayerPrefs.GetInt("finishBrokecarDayNum");
            return currFinishBrokecarDayNum;
        }
        set {
            currFinishBrokecarDayNum = value;
            PlayerPrefs.SetInt("finishBrokecarDayNum", currFinishBrokecarDayNum);
        }
    }
    public int finishBrokecarHistoryNum {
        get {
            currFinishBrokecarHistoryNum = PlayerPrefs.GetInt("finishBrokecarHistoryNum");
            return currFinishBrokecarHistoryNum;
        }
        set {
            currFinishBrokecarHistoryNum = value;
            PlayerPrefs.SetInt("finishBrokecarHistoryNum", currFinishBrokecarHistoryNum);
        }
    }

    //完成逃脱次数
    public int finishTaotaiDayNum {
        get {
            currFinishTaotaiDayNum = PlayerPrefs.GetInt("finishTaotaiDayNum");
            return currFinishTaotaiDayNum;
        }
        set {
            currFinishTaotaiDayNum = value;
            PlayerPrefs.SetInt("finishTaotaiDayNum", currFinishTaotaiDayNum);
        }
    }
    public int finishTaotaiHistoryNum {
        get {
            currFinishTaotaiHistoryNum = PlayerPrefs.GetInt("finishTaotaiHistoryNum");
            return currFinishTaotaiHistoryNum;
        }
        set {
            currFinishTaotaiHistoryNum = value;
            PlayerPrefs.SetInt("finishTaotaiHistoryNum", currFinishTaotaiHistoryNum);
        }
    }

    //完成抽奖次数
    public int finishChoujiangDayNum {
        get {
            currFinishChoujiangDayNum = PlayerPrefs.GetInt("finishChoujiangDayNum");
            return currFinishChoujiangDayNum;
        }
        set {
            currFinishChoujiangDayNum = value;
            PlayerPrefs.SetInt("finishChoujiangDayNum", currFinishChoujiangDayNum);
        }
    }
    public int finishChoujiangHistoryNum {
        get {
            currFinishChoujiangHistoryNum = PlayerPrefs.GetInt("finishChoujiangHistoryNum");
            return currFinishChoujiangHistoryNum;
        }
        set {
            currFinishChoujiangHistoryNum = value;
            PlayerPrefs.SetInt("finishChoujiangHistoryNum", currFinishChoujiangHistoryNum);
        }
    }

    //使用钻石次数
    public int finishUseDiamondDayNum {
        get {
            currFinishUseDiamondDayNum = PlayerPrefs.GetInt("finishUseDiamondDayNum");
            return currFinishUseDiamondDayNum;
        }
        set {
            currFinishUseDiamondDayNum = value;
            PlayerPrefs.SetInt("finishUseDiamondDayNum", currFinishUseDiamondDayNum);
        }
    }
    public int finishUseDiamondHistoryNum {
        get {
            currFinishUseDiamondHistoryNum = PlayerPrefs.GetInt("finishUseDiamondHistoryNum");
            return currFinishUseDiamondHistoryNum;
        }
        set {
            currFinishUseDiamondHistoryNum = value;
            PlayerPrefs.SetInt("finishUseDiamondHistoryNum", currFinishUseDiamondHistoryNum);
        }
    }
    //头衔累计小号金额
    public int finishXiaohaoMoneyHistoryNum {
        // Total money spent, raised by isXIaohaoMoneyChengjiu whenever belongs accepts a negative
        // change; achievementValue returns it for flag 24.
        get {
            currMoneyNum = PlayerPrefs.GetInt("finishXiaohaoMoneyHistoryNum");
            return currMoneyNum;
        }
        set {
            currMoneyNum = value;
            PlayerPrefs.SetInt("finishXiaohaoMoneyHistoryNum", currMoneyNum);
        }
    }
    //累计消耗钻石
    public int finishXiaohaoDiamondHistoryNum {
        // Raised by isXIaohaoDiamondChengjiu; achievementValue returns it for flag 25.
        get {
            currDiamondNum = PlayerPrefs.GetInt("finishXiaohaoDiamondHistoryNum");
            return currDiamondNum;
        }
        set {
            currDiamondNum = value;
            PlayerPrefs.SetInt("finishXiaohaoDiamondHistoryNum", currDiamondNum);
        }
    }
    //完成任务
    public int finishRenwuDayNum {
        get {
            currFinishRenwuDayNum = PlayerPrefs.GetInt("finishRenwuDayNum");
            return currFinishRenwuDayNum;
        }
        set {
            currFinishRenwuDayNum = value;
            PlayerPrefs.SetInt("finishRenwuDayNum", currFinishRenwuDayNum);
        }
    }

    public int finishXiaohaoDaojuHistoryNum {
        get {
            currFinishXiaohaoDaojuHistoryNum = PlayerPrefs.GetInt("finishXiaohaoDaojuHistoryNum");
            return currFinishXiaohaoDaojuHistoryNum;
        }
        set {
            currFinishXiaohaoDaojuHistoryNum = value;
            PlayerPrefs.SetInt("finishXiaohaoDaojuHistoryNum", currFinishXiaohaoDaojuHistoryNum);
        }
    }
    public int finishXiaohaoDaojuDayNum {
        get {
            currFinishXiaohaoDaojuDayNum = PlayerPrefs.GetInt("finishXiaohaoDaojuDayNum");
            return currFinishXiaohaoDaojuDayNum;
        }
        set {
            currFinishXiaohaoDaojuDayNum = value;
            PlayerPrefs.SetInt("finishXiaohaoDaojuDayNum", currFinishXiaohaoDaojuDayNum);
        }
    }

    public int finishXiaohaoSKill1HistoryNum {
        get {
            currFinishXiaohaoSKill1HistoryNum = PlayerPrefs.GetInt("finishXiaohaoSKill1HistoryNum");
            return currFinishXiaohaoSKill1HistoryNum;
        }
        set {
            currFinishXiaohaoSKill1HistoryNum = value;
            PlayerPrefs.SetInt("finishXiaohaoSKill1HistoryNum", currFinishXiaohaoSKill1HistoryNum);
        }
    }
    public int finishXiaohaoSKill2HistoryNum {
        get {
            currFinishXiaohaoSKill2HistoryNum = PlayerPrefs.GetInt("finishXiaohaoSKill2HistoryNum");
            return currFinishXiaohaoSKill2HistoryNum;
        }
        set {
            currFinishXiaohaoSKill2HistoryNum = value;
            PlayerPrefs.SetInt("finishXiaohaoSKill2HistoryNum", currFinishXiaohaoSKill2HistoryNum);
        }
    }
    public int finishXiaohaoSKill3HistoryNum {
        get {
            currFinishXiaohaoSKill3HistoryNum = PlayerPrefs.GetInt("finishXiaohaoSKill3HistoryNum");
            return currFinishXiaohaoSKill3HistoryNum;
        }
        set {
            currFinishXiaohaoSKill3HistoryNum = value;
            PlayerPrefs.SetInt("finishXiaohaoSKill3HistoryNum", currFinishXiaohaoSKill3HistoryNum);
        }
    }
    public int finishSpeedBoardDayNum {
        get {
            currFinishSpeedBoardDayNum = PlayerPrefs.GetInt("finishSpeedBoardDayNum");
            return currFinishSpeedBoardDayNum;
        }
        set {
            currFinishSpeedBoardDayNum = value;
            PlayerPrefs.SetInt("finishSpeedBoardDayNum", currFinishSpeedBoardDayNum);
        }
    }
    public int finishSpeedBoardHistoryNum {
        get {
            currFinishSpeedBoardHistoryNum = PlayerPrefs.GetInt("finishSpeedBoardHistoryNum");
            return currFinishSpeedBoardHistoryNum;
        }
        set {
            currFinishSpeedBoardHistoryNum = value;
            PlayerPrefs.SetInt("finishSpeedBoardHistoryNum", currFinishSpeedBoardHistoryNum);
        }
    }
    //微型跳跳台次数
    public int finishTreasureHistoryNum {
        get {
            currFinishTreasureHistoryNum = PlayerPrefs.GetInt("finishTreasureHistoryNum");
            return currFinishTreasureHistoryNum;
        }
        set {
            currFinishTreasureHistoryNum = value;
            PlayerPrefs.SetInt("finishTreasureHistoryNum", currFinishTreasureHistoryNum);
        }
    }
    //获取系统数据接口
    public int achievementValue(int sType, int flagType) {
        // Maps a condition type (flagType) to its current counter, using the same numbering that
        // isChengjiuConditionFinish uses as conditionType. For paired counters, sType 1 returns
        // the day value and any other sType the history value: achievementValue(1, 1) returns
        // finishKillDayNum, and achievementValue(2, 1) returns finishKillHistoryNum. A flagType
        // not listed returns 0.
        if (flagType == 16) {
            if (sType == 1) {
                return daystrongCarChengjiu;
            }
            return historystrongCarChengjiu;
        }
        if (flagType == 34) {
            return buyTotalDiamondChengjiu;
        }
        if (flagType == 30) {
            return firstStarBonus;
        }
        if (flagType == 31) {
            return firstHistoryStarBonus;
        }
        if (flagType == 29) {
            if (sType == 1) {
                return finishSpeedBoardDayNum;
            }
            return finishSpeedBoardHistoryNum;
        }
        if (flagType == 9) {
            return finishTreasureHistoryNum;
        }
        if (flagType == 33) {
            return finishXiaohaoDaojuHistoryNum;
        }
        if (flagType == 10) {
            return finishXiaohaoSKill1HistoryNum;
        }
        if (flagType == 27) {
            return finishXiaohaoSKill2HistoryNum;
        }
        if (flagType == 28) {
            return finishXiaohaoSKill3HistoryNum;
        }
        if (flagType == 24) {
            return finishXiaohaoMoneyHistoryNum;
        }
        if (flagType == 25) {
            return finishXiaohaoDiamondHistoryNum;
        }
        if (flagType == 15) {
            // Reads the cached mLevel. It is current only after resetChengjiuNum, the finishlevel
            // getter or setter, or clearChengjiuNum has set it.
            return mLevel;
        }
        // _cars ends in the empty element after the last comma, so Length - 1 is the unlocked car
        // count: "0,2,5," gives 3.
        if (flagType == 6) {
            //num是否拥有的车的个数
            return _cars.Length - 1;
        }
        if (flagType == 3) {
            if (sType == 1) {
                return finishChoujiangDayNum;
            }
            return finishChoujiangHistoryNum;
        }
        if (flagType == 23) {
            if (sType == 1) {
                return finishUseDiamondDayNum;  //花费钻石数量
            }
            return finishUseDiamondHistoryNum;
        }
        if (flagType == 32) {
            if (sType == 1) {
                return finishTaotaiDayNum; //每日逃脱次数
            }
            return finishTaotaiHistoryNum;
        }
        if (flagType == 20) {
            if (sType == 1) {
                return finishJinjiDayNum;
            }
            return finishJinjiHistoryNum;
        }
        if (flagType == 1) {
            if (sType == 1) {
                return finishKillDayNum;
            }
            return finishKillHistoryNum;
        }
        if (flagType == 22) {
            if (sType == 1) {
                return finishSyDayNum;
            }
            return finishSyHistoryNum;
        }
        if (flagType == 18) {
            if (sType == 1) {
                return finishLapDayNum;
            }
            return finishLapHistoryNum;
        }
        if (flagType == 2) {
            if (sType == 1) {
                return finishBrokecarDayNum;
            }
            return finishBrokecarHistoryNum;
        }
        if (flagType == 21) {
            if (sType == 1) {
                return finishPaokuDayNum;
            }
            return finishPaokuHistoryNum;
        }
        if (flagType == 19) {
            if (sType == 1) {
                return finishTimeDayNum;
            }
            return finishTimeHistoryNum;
        }
        if (flagType == 35) {
            // Returns the cached totalQianDao, which resetChengjiuNum loads at start and the
            // historyQiandaoChengjiu getter and setter keep updated.
            return totalQianDao;
        }
        return 0;
    }

    //设置系统数据接口 和ui 无关
    public void isUseDaimondChengjiu() {
        // Counts one diamond use in both the day and the history counter. It then checks each
        // against entries with condition 23, using sType 1 for the day total and 2 for the history
        // total.
        finishUseDiamondDayNum += 1;
        finishUseDiamondHistoryNum += 1;
        isChengjiuConditionFinish(1, 23, finishUseDiamondDayNum);
        isChengjiuConditionFinish(2, 23, finishUseDiamondHistoryNum);
    }

    /// <summary>
    /// Adds value to the diamond spending total and checks the new total against entries with sType
    /// 2 and condition 25.
    /// </summary>
    public void isXIaohaoDiamondChengjiu(int value) {
        finishXiaohaoDiamondHistoryNum += value;
        isChengjiuConditionFinish(2, 25, finishXiaohaoDiamondHistoryNum);

    }

    /// <summary>
    /// belongs passes the absolute size of an accepted negative change here, so value is positive
    /// on that path.
    /// </summary>
    public void isXIaohaoMoneyChengjiu(int value) {
        finishXiaohaoMoneyHistoryNum += value;
        isChengjiuConditionFinish(2, 24, finishXiaohaoMoneyHistoryNum);

    }
    /// <summary>
    /// Checks condition 6 against the unlocked car count, computed as _cars.Length - 1 the same way
    /// as in achievementValue.
    /// </summary>
    public void isSelectCarChengjiu() {
        int length = ConfigManager.GetInstance()._cars.Length - 1;
        ConfigManager.GetInstance().isChengjiuConditionFinish(2, 6, length);
    }
    /// <summary>
    /// Runs when getFinishDayChengjiu sees a new date. It zeroes the day counters, firstStarBonus
    /// and daibiWinNum, and leaves the history counters and finishRenwuDayNum as they are.
    /// </summary>
    void clearDayChengjiu() {
        daystrongCarChengjiu = 0;
        finishUseDiamondDayNum = 0;
        finishTaotaiDayNum = 0;
        finishJinjiDayNum = 0;
        finishXiaohaoDaojuDayNum = 0;
        finishTaotaiDayNum = 0;
        finishPaokuDayNum = 0;
        finishTimeDayNum = 0;
        finishKillDayNum = 0;
        finishLapDayNum = 0;
        finishSyDayNum = 0;
        finishBrokecarDayNum = 0;
        finishChoujiangDayNum = 0;
        firstStarBonus = 0;
        finishSpeedBoardDayNum = 0;
        daibiWinNum = 0;
    }
    /// <summary>
    /// Loads every cached backing field from PlayerPrefs through the getters, each of which already
    /// stores its value in the field. This matters where code reads fields directly:
    /// achievementValue for mLevel and totalQianDao, the finishlevel setter's comparison with
    /// mLevel, and the additive historyQiandaoChengjiu setter.
    /// </summary>
    void resetChengjiuNum() {
        mDayFistStarBonus = firstStarBonus;
        mStrongCarHistoryNum = historystrongCarChengjiu;
        mStrongCarDayNum = daystrongCarChengjiu;
        firstHistoryBooldBonus = firstHistoryStarBonus;
        totalQianDao = historyQiandaoChengjiu;
        mBuyMeiritehui = buyTotalDiamondChengjiu;
        currFinishSpeedBoardHistoryNum = finishSpeedBoardHistoryNum;
        currFinishTreasureHistoryNum = finishTreasureHistoryNum;
        currFinishXiaohaoSKill1HistoryNum = finishXiaohaoSKill1HistoryNum;
        currFinishXiaohaoDaojuDayNum = finishXiaohaoDaojuDayNum;
        currFinishXiaohaoDaojuHistoryNum = finishXiaohaoDaojuHistoryNum;
        currFinishXiaohaoSKill2HistoryNum = finishXiaohaoSKill2HistoryNum;
        currFinishXiaohaoSKill3HistoryNum = finishXiaohaoSKill3HistoryNum;
        currMoneyNum = finishXiaohaoMoneyHistoryNum;
        currDiamondNum = finishXiaohaoDiamondHistoryNum;
        currFinishUseDiamondDayNum = finishUseDiamondDayNum;
        currFinishUseDiamondHistoryNum = finishUseDiamondHistoryNum;
        currFinishChoujiangDayNum = finishChoujiangDayNum;
        currFinishChoujiangHistoryNum = finishChoujiangHistoryNum;
        currFinishTimeDayNum = finishTimeDayNum;
        currFinishTimeHistoryNum = finishTimeHistoryNum;
        currFinishSyDayNum = finishSyDayNum;
        currFinishSyHistoryNum = finishSyHistoryNum;
        currFinishJinjiDayNum = finishJinjiDayNum;
        currFinishSpeedBoardDayNum = finishSpeedBoardDayNum;
        currFinishTaotaiDayNum = finishTaotaiDayNum;
        currFinishTaotaiHistoryNum = finishTaotaiHistoryNum;
        currFinishJinjiHistoryNum = finishJinjiHistoryNum;
        currFinishPaokuDayNum = finishPaokuDayNum;
        currFinishPaokuHistoryNum = finishPaokuHistoryNum;
        currFinishKillDayNum = finishKillDayNum;
        currFinishKillHistoryNum = finishKillHistoryNum;
        currFinishLapDayNum = finishLapDayNum;
        currFinishLapHistoryNum = finishLapHistoryNum;
        currFinishBrokecarHistoryNum = finishBrokecarHistoryNum;
        currFinishBrokecarDayNum = finishBrokecarDayNum;
        mCurrLevel = currLevel;
        mLevel = finishlevel;
    }
    /// <summary>
    /// Resets chengjiu progress: both stored ID_flag lists, most day and history counters, the win
    /// counts, the current and finished level, unlocked cars and car levels. The unlock list is
    /// emptied and _cars is reloaded to a single empty element.
    /// </summary>
    public void clearChengjiuNum() {
        PlayerPrefs.SetString("historyChengjiu", string.Empty);
        PlayerPrefs.SetString("dayChengjiu", string.Empty);

        // Written directly because the finishlevel setter can only raise the value; the cached
        // mLevel goes with it, so later finished levels are saved again.
        PlayerPrefs.SetInt("finishlevel", 0);
        mLevel = 0;
        historystrongCarChengjiu = 0;
        firstHistoryStarBonus = 0;
        // Evaluates the getter first, which loads the stored count N into totalQianDao. The
        // additive setter then adds -N, which leaves 0 in both the field and the key.
        historyQiandaoChengjiu = -historyQiandaoChengjiu;
        daystrongCarChengjiu = 0;
        finishXiaohaoDaojuHistoryNum = 0;
        finishXiaohaoSKill1HistoryNum = 0;
        finishXiaohaoSKill2HistoryNum = 0;
        finishXiaohaoSKill3HistoryNum = 0;
        finishXiaohaoDiamondHistoryNum = 0;
        finishXiaohaoMoneyHistoryNum = 0;
        finishTimeDayNum = 0;
        finishTimeHistoryNum = 0;
        finishJinjiDayNum = 0;
        finishTaotaiDayNum = 0;
        finishTaotaiHistoryNum = 0;
        finishPaokuDayNum = 0;
        finishKillDayNum = 0;
        finishLapDayNum = 0;
        finishJinjiHistoryNum = 0;
        finishPaokuHistoryNum = 0;
        finishKillHistoryNum = 0;
        finishLapHistoryNum = 0;
        finishBrokecarDayNum = 0;
        finishBrokecarHistoryNum = 0;
        finishSyHistoryNum = 0;
        finishSyDayNum = 0;
        finishChoujiangDayNum = 0;
        finishChoujiangHistoryNum = 0;
        finishUseDiamondDayNum = 0;
        finishXiaohaoDaojuDayNum = 0;
        finishUseDiamondHistoryNum = 0;
        daibiWinNum = 0;
        curDopeWinNum = 0;
        currLevel = 1;
        finishlevel = 0;

        // After this, isExistUnLockCar finds no car until setUnlockCar adds an ID.
        PlayerPrefs.SetString("unlockcar", string.Empty);
        getUnlockCar();


        for (int i = 0; i < TOTALCARS; i++) {
            PlayerPrefs.SetInt("carlevel" + i, 0);
        }
    }

    /// <summary>
    /// Loads the stored history list into finishHistoryStrings. An empty stored string leaves the
    /// previous array in place.
    /// </summary>
    public void getFinishHistoryChengjiu() {

        string value = PlayerPrefs.GetString("historyChengjiu", string.Empty);
        if (value != null && value != string.Empty) {
            finishHistoryStrings = value.Split(',');
        }
    }
    /// <summary>
    /// Static, so every ConfigManager shares them and they persist across scene loads. Keys are
    /// CjConfig IDs, and the red-dot methods scan the values for entries that are finished but lack
    /// isLinqu.
    /// </summary>
    public static Dictionary<int, Chengjiu> finishDayChengjiuDicts = new Dictionary<int, Chengjiu>();     //完成日常任务
    public static Dictionary<int, Chengjiu> finishHistoryChengjiuDicts = new Dictionary<int, Chengjiu>(); //完成历史任务

    //完成日常成就
    public void setFinishDayChengjiu(CjConfig cj, int isLinqu = 0) {
        // Records a day chengjiu in three places that must stay in step: the CjConfig flags, the
        // stored dayChengjiu list and finishDayChengjiuDicts. An unfinished entry is reported to
        // TaskManager, marked finished and appended as ID plus the isLinqu argument. A finished
        // entry called with isLinqu 1 has its ID_0 entry rewritten to ID_1. History entries and
        // entries already marked with isLinqu are skipped.
        if (cj == null || cj.chengjiuType == (int)ChengjiuType.historyType) {
            return;
        }
        if (cj.isFinish && cj.isLinqu) {
            return;
        }
        Chengjiu chengjiu = new Chengjiu();
        if (!cj.isFinish) {

            TaskManager.Instance.chengjiuFinishExec(cj.ID);

            chengjiu.isFinish = cj.isFinish = true;
            chengjiu.isLinqu = cj.isLinqu = false;
            string currDay = PlayerPrefs.GetString("dayChengjiu");
            string nowValue = cj.ID + "_" + isLinqu;
            currDay += nowValue;
            currDay += ",";
            PlayerPrefs.SetString("dayChengjiu", currDay);
            finishDayStrings = currDay.Split(',');
        }
        else if (isLinqu == 1) {
            chengjiu.isFinish = cj.isFinish = true;
            chengjiu.isLinqu = cj.isLinqu = true;
            string currDay = PlayerPrefs.GetString("dayChengjiu");
            string pre = cj.ID + "_" + 0;
            string end = cj.ID + "_" + 1;
            // The leading comma makes the match start at an entry boundary, so setting isLinqu for
            // ID 12 rewrites ",12_0" but not ",112_0". Substring(1) then removes the added comma.
            currDay = ("," + currDay).Replace("," + pre, "," + end).Substring(1);
            PlayerPrefs.SetString("dayChengjiu", currDay);
            finishDayStrings = currDay.Split(',');
        }
        finishDayChengjiuDicts[cj.ID] = chengjiu;

    }

    /// <summary>
    /// Shows the top bar red dot while any day or history entry is finished without isLinqu, and
    /// hides it otherwise. Nothing changes when the top page is absent.
    /// </summary>
    public void isRedSp() {

        TopUI ui = UIManager.GetInstance().getUI(PageType.top) as TopUI;
        if (isExistSurpluseChengjiu()) {
            if (ui != null) {
                ui.redSp.gameObject.SetActive(true);
            }
        } else {
            if (ui != null) {
                ui.redSp.gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Same check for the day tab of the chengjiu page, done only while that page exists.
    /// </summary>
    public void isDayRedSp() {
        ChengjiuUI ui = UIManager.GetInstance().getUI(PageType.chengjiu) as ChengjiuUI;
        if (ui != null) {
            if (isExistSurpluseDayChengjiu()) {
                if (ui != null) {
                    ui.redDaySp.gameObject.SetActive(true);
                }
            } else {
                if (ui != null) {
                    ui.redDaySp.gameObject.SetActive(false);
                }
            }
        }

    }
    /// <summary>
    /// Same check for the history tab of the chengjiu page, using finishHistoryChengjiuDicts only.
    /// </summary>
    public void isHistoryRedSp() {
        ChengjiuUI ui = UIManager.GetInstance().getUI(PageType.chengjiu) as ChengjiuUI;
        if (ui != null) {
            if (isExistSurpluseHistoryChengjiu()) {
                if (ui != null) {
                    ui.redHistorySp.gameObject.SetActive(true);
                }
            } else {
                if (ui != null) {
                    ui.redHistorySp.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Returns at the first day entry that is finished without isLinqu; an empty dictionary gives
    /// false.
    /// </summary>
    private bool isExistSurpluseDayChengjiu() {
        foreach (var i in finishDayChengjiuDicts.Keys) {
            if (finishDayChengjiuDicts[i].isFinish && !finishDayChengjiuDicts[i].isLinqu) {
                return true;
            }
        }
        return false;
    }

    private bool isExistSurpluseHistoryChengjiu() {
        foreach (var i in finishHistoryChengjiuDicts.Keys) {
            if (finishHistoryChengjiuDicts[i].isFinish && !finishHistoryChengjiuDicts[i].isLinqu) {
                return true;
            }
        }
        return false;
    }

    private bool isExistSurpluseChengjiu() {
        foreach (var i in finishDayChengjiuDicts.Keys) {
            if (finishDayChengjiuDicts[i].isFinish && !finishDayChengjiuDicts[i].isLinqu) {
                return true;
            }
        }
        foreach (var i in finishHistoryChengjiuDicts.Keys) {
            if (finishHistoryChengjiuDicts[i].isFinish && !finishHistoryChengjiuDicts[i].isLinqu) {
                return true;
            }
        }
        return false;
    }

    //完成历史成就
    public void setFinishHistoryChengjiu(CjConfig cj, int isLinqu = 0) {
        // Mirror of setFinishDayChengjiu for history entries, using the historyChengjiu key,
        // finishHistoryStrings and finishHistoryChengjiuDicts. Day entries are skipped.
        if (cj == null || cj.chengjiuType == (int)ChengjiuType.dayType) {
            return;
        }
        if (cj.isFinish && cj.isLinqu) {
            return;
        }
        Chengjiu chengjiu = new Chengjiu();
        if (!cj.isFinish) {

            TaskManager.Instance.chengjiuFinishExec(cj.ID);

            chengjiu.isFinish = cj.isFinish = true;
            chengjiu.isLinqu = cj.isLinqu = false;
            string currDay = PlayerPrefs.GetString("historyChengjiu");
            string nowValue = cj.ID + "_" + isLinqu;
            currDay += nowValue;
            currDay += ",";
            PlayerPrefs.SetString("historyChengjiu", currDay);
            finishHistoryStrings = currDay.Split(',');
        }
        else if (isLinqu == 1) {
            chengjiu.isFinish = cj.isFinish = true;
            chengjiu.isLinqu = cj.isLinqu = true;
            string currDay = PlayerPrefs.GetString("historyChengjiu");
            string pre = cj.ID + "_" + 0;
            string end = cj.ID + "_" + 1;
            currDay = ("," + currDay).Replace("," + pre, "," + end).Substring(1);
            PlayerPrefs.SetString("historyChengjiu", currDay);
            finishHistoryStrings = currDay.Split(',');
        }
        finishHistoryChengjiuDicts[cj.ID] = chengjiu;
    }
    //获取完成每日成就
    public void getFinishDayChengjiu() {
        // Detects a new date by comparing today's short date text with the currdate1 key. On a new
        // date it performs the daily reset and returns without loading a list; otherwise it loads
        // the stored day list into finishDayStrings. The short date text depends on the current
        // culture, so a culture change also counts as a new date.
        string date = DateTime.Now.ToShortDateString();

        string currdate = PlayerPrefs.GetString("currdate1");
        if (currdate != date) {
            // The daily reset sets MonthCardLinqu back to 0 and huanyipi to 1000, refills tili,
            // stores the new date, and empties the day list and counters.
            PlayerPrefs.SetInt("MonthCardLinqu", 0);
            huanyipi = 1000;
            // Written directly because the tili setter adds a delta to the stored value.
            PlayerPrefs.SetInt("tili", TOTALCARS);
            PlayerPrefs.SetString("currdate1", date);
            PlayerPrefs.SetString("dayChengjiu", string.Empty);
            // Nulling the array means resetFinishDayChengjiu restores nothing for the new date.
            finishDayStrings = null;
            clearDayChengjiu();
            return;
        }

        string value = PlayerPrefs.GetString("dayChengjiu");
        if (value != null && value != string.Empty) {
            finishDayStrings = value.Split(',');
        }
    }
    #region 读取进度----------------2
    //每日刷新时调用
    public void resetFinishDayChengjiu() {
        // Rebuilds day chengjiu state from the stored list. Each ID_flag entry whose config exists
        // and is a day entry gets isFinish set and isLinqu taken from its flag, and a fresh
        // Chengjiu is placed in finishDayChengjiuDicts.
        getFinishDayChengjiu();
        if (finishDayStrings != null && finishDayStrings.Length > 0) {

            CjConfig cj = null;
            string[] strs = null;
            Chengjiu chengjiu = null;
            // Stops before the last element, the empty text after the trailing comma. For example,
            // "4_0,9_1," restores ID 4 as finished and ID 9 as finished with isLinqu.
            for (int i = 0; i < finishDayStrings.Length - 1; i++) {
                strs = finishDayStrings[i].Split('_');
                cj = _cjsCfgs.GetCfg(int.Parse(strs[0]));
                if (cj != null && cj.chengjiuType == (int)ChengjiuType.dayType) {
                    cj.isFinish = true;
                    if (int.Parse(strs[1]) == 0) {
                        cj.isLinqu = false;
                    } else {
                        cj.isLinqu = true;
                    }
                    chengjiu = new Chengjiu();
                    chengjiu.isFinish = true;
                    chengjiu.isLinqu = cj.isLinqu;
                    finishDayChengjiuDicts[cj.ID] = chengjiu;
                }
            }
        }
    }
    //每日刷新时调用
    public void resetFinishHistoryChengjiu() {
        // Same rebuild for history entries from the historyChengjiu list into
        // finishHistoryChengjiuDicts.
        getFinishHistoryChengjiu();
        if (finishHistoryStrings != null && finishHistoryStrings.Length > 0) {

            CjConfig cj = null;
            string[] strs = null;
            Chengjiu chengjiu = null;
            for (int i = 0; i < finishHistoryStrings.Length - 1; i++) {
                strs = finishHistoryStrings[i].Split('_');
                cj = _cjsCfgs.GetCfg(int.Parse(strs[0]));
                if (cj != null && cj.chengjiuType == (int)ChengjiuType.historyType) {
                    cj.isFinish = true;
                    if (int.Parse(strs[1]) == 0) {
                        cj.isLinqu = false;
                    } else {
                        cj.isLinqu = true;
                    }
                    chengjiu = new Chengjiu();
                    chengjiu.isFinish = true;
                    chengjiu.isLinqu = cj.isLinqu;
                    finishHistoryChengjiuDicts[cj.ID] = chengjiu;
                }
            }
        }
    }
    /// <summary>
    /// Loads every cached counter first, then rebuilds day state (which may run the daily reset)
    /// and then history state. Start calls this only after the config tables are loaded.
    /// </summary>
    public void initFinishChengjiu() {
        resetChengjiuNum();

        resetFinishDayChengjiu();
        resetFinishHistoryChengjiu();

    }
    #endregion
    //isChengjiu condition is finish
    public void isChengjiuConditionFinish(int sType, int conditionType, int value) {
        // Scans every CjConfig entry that is not yet finished and whose chengjiuType equals sType
        // and conditionType matches. How a matching entry is handled depends on the condition, as
        // below.
        int num = _cjsCfgs.GetCount();
        for (int i = 0; i < num; i++) {
            if (!_cjsCfgs.cjs[i].isFinish && _cjsCfgs.cjs[i].chengjiuType == sType && _cjsCfgs.cjs[i].conditionType == conditionType) {
                // Conditions 30 and 31 hand the first matching entry to the day (30) or history
                // (31) recorder whatever value is, then stop.
                if (conditionType == 30) {
                    setFinishDayChengjiu(_cjsCfgs.cjs[i]);
                    return;
                } else if (conditionType == 31) {
                    setFinishHistoryChengjiu(_cjsCfgs.cjs[i]);
                    return;
                } else if (conditionType == 26) //当前等级
                  {
                    // Condition 26 needs an exact match. It stops at the first matching entry even
                    // when that entry's number differs from value.
                    if (_cjsCfgs.cjs[i].conditionNum == value) {
                        setFinishHistoryChengjiu(_cjsCfgs.cjs[i]);
                    }
                    return;
                }
                // All other conditions are thresholds, and every matching entry is tested. With
                // entries needing 5 and 10 and a value of 7, only the one needing 5 finishes.
                // chengjiuType then picks the day or the history recorder.
                if (_cjsCfgs.cjs[i].conditionNum <= value) {
                    if (_cjsCfgs.cjs[i].chengjiuType == (int)ChengjiuType.dayType) {
                        setFinishDayChengjiu(_cjsCfgs.cjs[i]);
                    } else {
                        setFinishHistoryChengjiu(_cjsCfgs.cjs[i]);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Returns true if today's long date text is already stored under currdate; otherwise it stores
    /// the text and returns false. So only the first call on a date returns false. This uses a
    /// different key and date format from the daily reset in getFinishDayChengjiu.
    /// </summary>
    public bool isSignin() {
        //日期签到

        string date = DateTime.Now.ToLongDateString();

        Debug.Log("qiandao -- " + date);
        string currdate = PlayerPrefs.GetString("currdate");
        if (currdate == date) {
            return true;
        }
        PlayerPrefs.SetString("currdate", date);
        return false;
    }

    /// <summary>
    /// Maps the four head image names touxiang1 to touxiang4 to fixed labels; any other name
    /// returns an empty string.
    /// </summary>
    public string getNickName(string str) {
        string nickStr = string.Empty;
        switch (str) {

            case "touxiang1": {
                    nickStr = "玩家1";
                    break;
                }

            case "touxiang2": {
                    nickStr = "玩家2";
                    break;
                }

            case "touxiang3": {
                    nickStr = "玩家3";
                    break;
                }

            case "touxiang4": {
                    nickStr = "玩家4";
                    break;
                }

        }
        return nickStr;
    }
    //获得关卡星星数
    public int getPrefsLevelStar(int level) {
        // A level with no stored result reads 0.
        return PlayerPrefs.GetInt("star_" + level.ToString());
    }

    /// <summary>
    /// Keeps the best result: with 2 stored, starNum 3 saves 3, while starNum 1 changes nothing.
    /// starCount is not refreshed here.
    /// </summary>
    public void setPrefsLevelStar(int pos, int starNum) {
        if (getPrefsLevelStar(pos) < starNum) {
            PlayerPrefs.SetInt("star_" + pos.ToString(), starNum);

        }

    }

    /// <summary>
    /// An unset skill level reads 1; the setter below replaces it with no range check.
    /// </summary>
    public int getPrefsLevelSkill(int pos) {
        return PlayerPrefs.GetInt("skilllevel" + pos.ToString(), 1);
    }

    public void setPrefsLevelSkill(int pos, int level) {
        PlayerPrefs.SetInt("skilllevel" + pos.ToString(), level);

    }
    //是否解锁大关卡

    public int getPrefsUnLockBigLevel(int pos) {

        // Returns 1 once setUnLockBigLevel has run for pos, and 0 before that or after reset
        // clears biglevel_1 to biglevel_10.
        return PlayerPrefs.GetInt("biglevel_" + pos.ToString());
    }

    public void setUnLockBigLevel(int pos) {
        PlayerPrefs.SetInt("biglevel_" + pos.ToString(), 1);
    }


    public void setPrefsHeadImg(int pos) {
        PlayerPrefs.SetInt("headimg", pos);
    }

    /// <summary>
    /// An unset or zero headimg reads as 1, so head image positions start at 1.
    /// </summary>
    public int getPrefsHeadImg() {
        int pos = PlayerPrefs.GetInt("headimg");
        if (pos == 0) {
            pos = 1;
        }
        return pos;
    }

    public int getPrefsBoardIndex() {
        boardIndex = PlayerPrefs.GetInt("boardIndex");
        return boardIndex;
    }

    public void setPrefsBoardIndex(int bo) {
        PlayerPrefs.SetInt("boardIndex", bo);
    }

    /// <summary>
    /// Dereferences UICarPort.Instance without a check, so that screen must exist; it copies the
    /// stored cartype into its idx.
    /// </summary>
    public void getPrefsCartype() {
        UICarPort.Instance.idx = PlayerPrefs.GetInt("cartype");
    }

    public void chanceCartype(int value) {
        PlayerPrefs.SetInt("cartype", value);
    }

    //解锁汽车
    public void getUnlockCar() {
        // An empty stored string splits into one empty element, which the loops treat as no
        // unlocked cars.
        _cars = null;
        string cars = PlayerPrefs.GetString("unlockcar", string.Empty);
        _cars = cars.Split(',');
    }
    /// <summary>
    /// Duplicates are skipped, so each ID is stored once. The new ID is appended with a trailing
    /// comma, the list is reread into _cars, and the car port lock sprite is hidden if that screen
    /// exists.
    /// </summary>
    public void setUnlockCar(int carID) {
        if (isExistUnLockCar(carID)) {
            return;
        }
        string cars = PlayerPrefs.GetString("unlockcar", string.Empty);
        cars += carID;
        cars += ",";
        PlayerPrefs.SetString("unlockcar", cars);
        cars = PlayerPrefs.GetString("unlockcar", string.Empty);
        _cars = null;
        _cars = cars.Split(',');
        if (UICarPort.Instance != null) {
            UICarPort.Instance.lockSp.SetActive(false);
        }
    }


    /// <summary>
    /// Loads _cars on first use, then compares every element except the empty last one.
    /// </summary>
    public bool isExistUnLockCar(int carID) {
        if (_cars == null) {
            getUnlockCar();
        }
        if (_cars != null && _cars.Length > 0) {
            for (int i = 0; i < _cars.Length - 1; i++) {
                if (int.Parse(_cars[i]) == carID) {
                    return true;
                }
            }
        }
        return false;
    }

    //获取最大车ID
    public int getMaxCarId() {
        // Returns the largest unlocked ID: "0,4,2," gives 4. The loop starts at index 1 because
        // element 0 seeds maxValue.
        if (_cars == null) {
            getUnlockCar();
        }
        int maxValue = 0;
        if (_cars != null && _cars.Length > 0) {
            maxValue = int.Parse(_cars[0]);
            for (int i = 1; i < _cars.Length - 1; i++) {
                if (maxValue < int.Parse(_cars[i])) {
                    maxValue = int.Parse(_cars[i]);
                }
            }
            return maxValue;
        }
        return maxValue;
    }
    /// <summary>
    /// Returns null until some ConfigManager's Awake has run.
    /// </summary>
    public static ConfigManager GetInstance() {
        return instance;
    }

    #region test
    /// <summary>
    /// Resets levels, car levels and the stars of levels 1 to 7. It also writes the carspeedPage
    /// and caraccPage keys from the static CarsPages and CarsAccs tables.
    /// </summary>
    void test() {
        PlayerPrefs.SetInt("finishlevel", 0);

        currLevel = 1;
        PlayerPrefs.SetInt("bigLevel", 0);

        for (int i = 0; i < TOTALCARS; i++) {
            PlayerPrefs.SetInt("carlevel" + i, 0);
            PlayerPrefs.SetInt("carspeedPage" + i, CarsPages[i]);
            PlayerPrefs.SetFloat("caraccPage" + i, CarsAccs[i]);
        }
        for (int i = 1; i < 8; i++) {
            PlayerPrefs.SetInt("star_" + i.ToString(), 0);
        }
    }
    #endregion

    private void Update() {
    }

    #region init ObjectFromJRESON
    /// <summary>
    /// Tries each config key index in turn. The return value of FillObjectFromJSON is ignored, so a
    /// missing asset just leaves its table unset.
    /// </summary>
    void LoadAllResourceConfigObjects() {
        var keys = ServerInfo.GetAllConfigKeys();
        for (uint i = 0; i < keys.Count; ++i) {
            FillObjectFromJSON(i);
        }
    }

    /// <summary>
    /// Loads one config asset by its index in ServerInfo's key list and hands its text to the
    /// parser for that index. Returns false when the index is out of range or the asset is missing.
    /// </summary>
    public bool FillObjectFromJSON(uint step) {
        var keys = ServerInfo.GetAllConfigKeys();
        // An out-of-range step returns false without loading anything.
        if (step >= keys.Count) {
            return false;
        }

        var key = keys[(int)step];
        string path = GetResourceJsonPath();
        // The asset is looked up by Resources.Load as Config/ followed by the key.
        path = "Config/" + key;
        TextAsset textAsset = Resources.Load(path) as TextAsset;
        if (textAsset != null) {
            string json = textAsset.text;
            // The parser is chosen by position, not by key name: step 0 is cars, 1 levels, 2
            // chengjiu, 3 pages, 4 aicars, 5 items, 6 qianghua and 7 pvps. Reordering the key list
            // would feed JSON to the wrong parser. Steps beyond 7 are loaded but not parsed.
            if (step == 0) {
                FillObjectFromCarJSON(json, step);
            }
            else if (step == 1) {
                Debug.Log("zen me hui shi");
                FillObjectFromLevelJSON(json, step);
            }
            else if (step == 2) {
                FillObjectFromChengjiuJSON(json, step);
            }
            else if (step == 3) {
                FillObjectFromPageJSON(json, step);
            }
            else if (step == 4) {
                FillObjectFromAiCarsJSON(json, step);
            }
            else if (step == 5) {
                FillObjectFromItemsJSON(json, step);
            }
            else if (step == 6) {
                FillObjectFromQianghuaJSON(json, step);
            }
            else if (step == 7) {
                FillObjectFromPvpsJSON(json, step);
            }
            // The TextAsset is unloaded once its text has been used, and true is returned even if
            // parsing failed.
            Resources.UnloadAsset(textAsset);
            return true;
        }

        return false;
    }

    private string GetResourceJsonPath() {
        return ResourcePathDefine.GAME_CONFIG_PATH;
    }

    /// <summary>
    /// Each FillObjectFrom wrapper catches and logs anything its Init method throws, tagged with
    /// the step. A failure in one table therefore does not stop the others from loading.
    /// </summary>
    private void FillObjectFromItemsJSON(string json, uint step) {
        try {
            InitItemsObject(json);
        }
        catch (System.Exception e) {
            Debug.Log("FillObjectFromJSON fail, step=" + step + " ; " + e);
        }
    }
    private void FillObjectFromPvpsJSON(string json, uint step) {
        try {
            InitPvpsObject(json);
        }
        catch (System.Exception e) {
            Debug.Log("FillObjectFromJSON fail, step=" + step + " ; " + e);
        }
    }
    private void FillObjectFromAiCarsJSON(string json, uint step) {
        try {
            InitAiCarsObject(json);
        }
        catch (System.Exception e) {
            Debug.Log("FillObjectFromJSON fail, step=" + step + " ; " + e);
        }
    }
    private void FillObjectFromChengjiuJSON(string json, uint step) {
        try {
            InitChengjiusObject(json);
        }
        catch (System.Exception e) {
            Debug.Log("FillObjectFromJSON fail, step=" + step + " ; " + e);
        }
    }
    private void FillObjectFromLevelJSON(string json, uint step) {
        try {
            InitLevelsObject(json);
        }
        catch (System.Exception e) {
            Debug.Log("FillObjectFromJSON fail, step=" + step + " ; " + e);
        }
    }
    private void FillObjectFromQianghuaJSON(string json, uint step) {
        try {
            InitQianghuaObject(json);
        }
        catch (System.Exception e) {
            Debug.Log("FillObjectFromJSON fail, step=" + step + " ; " + e);
        }
    }
    private void FillObjectFromCarJSON(string json, uint step) {
        try {
            InitCarsObject(json);
        }
        catch (System.Exception e) {
            Debug.Log("FillObjectFromJSON fail, step=" + step + " ; " + e);
        }
    }

    private void FillObjectFromPageJSON(string json, uint step) {
        try {
            InitPagesObject(json);
        }
        catch (System.Exception e) {
            Debug.Log("FillObjectFromJSON fail, step=" + step + " ; " + e);
        }
    }

    /// <summary>
    /// JsonMapper.ToObject maps the JSON fields onto a new QianghuasConfig. The field is replaced
    /// only when parsing succeeds, and the count is logged after the try either way.
    /// </summary>
    private void InitQianghuaObject(string json) {
        try {
            _qianghuaCfgs = JsonMapper.ToObject<QianghuasConfig>(json);
        }
        catch (Exception e) {
            Debug.Log("qianghuasConfig fail," + e);
        }
        Debug.Log(" init qianghuasConfig " + _qianghuaCfgs.GetCount());
    }
    private void InitCarsObject(string json) {
        try {
            _carsCfgs = JsonMapper.ToObject<CarsConfig>(json);
        }
        catch (Exception e) {
            Debug.Log("InitCarsObject fail," + e);
        }
    }
    private void InitLevelsObject(string json) {
        try {
            _levelsCfgs = JsonMapper.ToObject<LevelsConfig>(json);
        }
        catch (Exception e) {
            Debug.Log("InitCarsObject fail," + e);
        }
    }
    private void InitChengjiusObject(string json) {
        try {
            _cjsCfgs = JsonMapper.ToObject<CjsConfig>(json);
        }
        catch (Exception e) {
            Debug.Log("InitchengjiuObject fail," + e);
        }
    }
    private void InitAiCarsObject(string json) {
        try {
            _aicarsCfgs = JsonMapper.ToObject<AicarsConfig>(json);
        }
        catch (Exception e) {
            Debug.Log("InitCarsObject fail," + e);
        }
    }
    private void InitPvpsObject(string json) {
        try {
            _pvpsCfgs = JsonMapper.ToObject<PvpsConfig>(json);
        }
        catch (Exception e) {
            Debug.Log("InitCarsObject fail," + e);
        }
    }

    private void InitItemsObject(string json) {
        try {
            _itemCfgs = JsonMapper.ToObject<ItemsConfig>(json);
        }
        catch (Exception e) {
            Debug.Log("InitCarsObject fail," + e);
        }
        Debug.Log(" init item " + _itemCfgs.GetCount());
    }

    /// <summary>
    /// Besides storing the table, this adds each page whose triger is "time" to
    /// TaskManager.timeTask and each page with "cj" to chengjiuTask. These lists are only appended
    /// to here, so loading pages twice adds every page twice.
    /// </summary>
    private void InitPagesObject(string json) {
        try {
            _pagesCfgs = JsonMapper.ToObject<PagesConfig>(json);
            for (int i = 0; i < _pagesCfgs.pages.Count; i++) {
                if (_pagesCfgs.pages[i].triger == "time") {
                    TaskManager.Instance.timeTask.Add(_pagesCfgs.pages[i]);
                }
                if (_pagesCfgs.pages[i].triger == "cj") {
                    TaskManager.Instance.chengjiuTask.Add(_pagesCfgs.pages[i]);
                }
            }

        }
        catch (Exception e) {
            Debug.Log("InitCarsObject fail," + e);
        }
    }
    #endregion
}
