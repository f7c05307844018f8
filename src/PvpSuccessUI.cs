/*
 * Ladder race victory popup. Start computes the coin reward from the grade of the opponent's car
 * and writes it to ConfigManager. It copies the finish time from the race HUD and keeps the lower
 * of the stored player rank and the ladder level. Both buttons close the popup and return to the
 * ladder page.
 */
using UnityEngine;

public class PvpSuccessUI : PopBase {

    public UIButton cancelBtn;
    public UIButton confirmBtn;
    public UILabel coinL;
    public UILabel timeL;

    int money;

    QianghuaConfig config;

	void Start () {
        SoundController.instance.PlayBgmSound("win",true);
        int multiplier = 1;
        float rate = 0;
        int reward = 0;
        // The double-reward flag is consumed here, so it applies to one win only.
        if(GameFacadeManager.Instance.isDoubleReward) {
            multiplier = 2;
            GameFacadeManager.Instance.isDoubleReward = false;
        }
        // Looks up the pvp entry for MatchManager.pvpCarID and uses its cartype minus 1 as the car
        // config id.
        CarConfig cfg = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)(ConfigManager.GetInstance()._pvpsCfgs.GetCfg(MatchManager.pvpCarID).cartype - 1));
        // Grade c gives 1500 with no bonus, a gives 3000 plus 5%, b gives 5000 plus 10% and s
        // gives 8000 plus 20%, each base doubled when the flag was set. An unlisted grade leaves
        // the reward at 0.
        if(cfg.level == "youxidating_c") {
            rate = 0;
            reward = 1500*multiplier;
        }else if(cfg.level == "youxidating_a"){
            rate = 0.05f;
            reward = 3000 * multiplier;
        }else if(cfg.level == "youxidating_b") {
            rate = 0.1f;
            reward = 5000 * multiplier;
        }else if(cfg.level == "youxidating_s") {
            rate = 0.2f;
            reward = 8000 * multiplier;
        }

        UIEventListener.Get(cancelBtn.gameObject).onClick = cancelDown;
        UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
        MatchManager.playerLevel = MatchManager.pvpLevel;
        config = GameFacadeManager.Instance.getCarQianghuaConfig();
        // Grade bonus on top of the base reward. Example: grade b doubled gives reward = 10000, and
        // rate = 0.1 raises it to 11000.
        reward += ((int)(rate * reward));
        // Assigns money directly to reward; what the money setter does with this is defined in
        // ConfigManager.
        ConfigManager.GetInstance().belongs = reward;
        // The percentage shown comes from the car upgrade config and is only displayed here.
        coinL.text = "+" + reward.ToString()+"("+config.coinAdd +"%)";



        // Reads the time from the race HUD, so that page must still exist when this popup starts.
        NewMatchUI match = (NewMatchUI)UIManager.GetInstance().getUI(PageType.match);
        timeL.text = match.timeL.text;
        ConfigManager cfgM = ConfigManager.GetInstance();
        // Keeps the smaller of the two values. For example, a stored rank of 12 and a pvpLevel of
        // 8 store 8, while a pvpLevel of 15 leaves 12.
        cfgM.playerRank = MatchManager.pvpLevel > cfgM.playerRank? cfgM.playerRank: MatchManager.pvpLevel;
    }

    private void cancelDown(GameObject go) {
        Exit();
        GameFacadeManager.Instance.nextPage(GameState.backJinji);
    }
    private void confirmDown(GameObject go) {
        Exit();
        GameFacadeManager.Instance.nextPage(GameState.backJinji);
    }
}
