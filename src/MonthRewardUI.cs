/*
 * Shows a month-card reward popup and grants it at most once per stored flag. Start reads the
 * youhui config, which holds a coin amount, a skill id, a skill count and a diamond amount, and
 * fills the labels and skill sprite. Confirm checks and sets a PlayerPrefs flag, then writes the
 * rewards into ConfigManager and GameFacadeManager.
 */
using UnityEngine;

public class MonthRewardUI : PopBase
{
    public UIButton confirmBtn;
    public UILabel jinbL;
    public UILabel skillNameL;//技能
    public UILabel skillNumL;
    public UILabel diamondL;
    public UISprite skillSp;

    public string[] arr;
    void Start()
    {
        UIEventListener.Get(confirmBtn.gameObject).onClick = ConfirmBtnDown;
        Refresh(null);
        PageConfig pg = ConfigManager.GetInstance()._pagesCfgs.GetCfg(PageType.youhui.ToString());
        // The list needs at least five entries: [1] coins, [2] skill id, [3] skill count, [4]
        // diamonds. Entry [0] is not read here.
        arr = pg.peizhi.Split(',');
        skillSp.spriteName = GameFacadeManager.Instance.getSkillSpriteName(int.Parse(arr[2]));
        jinbL.text = arr[1];
        diamondL.text = arr[4];
        skillNameL.text = GameFacadeManager.Instance.getSkillName(int.Parse(arr[2]));
        skillNumL.text = "+" + arr[3];
    }

    void ConfirmBtnDown(GameObject go)
    {
        // Once a day: ConfigManager clears MonthCardLinqu on each new day.
        if (PlayerPrefs.GetInt("MonthCardLinqu") == 1)
        {
            GameFacadeManager.Instance.openTipTxt("今日月卡奖励已领取");
            Exit();
            return;
        }
        // The flag is stored before any reward is written, so a second press on the same day takes
        // the early return above.
        PlayerPrefs.SetInt("MonthCardLinqu", 1);
        ConfigManager.GetInstance().belongs = int.Parse(arr[1]);
        ConfigManager.GetInstance().diamond = int.Parse(arr[4]);
        GameFacadeManager.Instance.setItemNum(int.Parse(arr[2]), int.Parse(arr[3]));
        GameFacadeManager.Instance.openTipTxt("月卡奖励已领取");
        Exit();
    }
}
