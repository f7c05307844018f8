using UnityEngine;

/// <summary>
/// PvP win popup. The reward depends on the grade string of the pvp car and is doubled once if the
/// double-reward flag is set, which is then cleared.
/// </summary>
public class PvpSuccessUI : PopBase {

    public UIButton cancelBtn;
    public UIButton confirmBtn;
    public UILabel coinL;
    public UILabel timeL;

    int money;

    QianghuaConfig config;

	void Start () {
        SoundController.instance.PlayBgmSound("win",true);
        int b = 1;
        float f = 0;
        int a = 0;
        if(GameFacadeManager.Instance.isDoubleReward) {
            b = 2;
            GameFacadeManager.Instance.isDoubleReward = false;
        }
        CarConfig cfg = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)(ConfigManager.GetInstance()._pvpsCfgs.GetCfg(MatchManager.pvpCarID).cartype - 1));
        if(cfg.level == "youxidating_c") {
            f = 0;
            a = 1500*b;
        }else if(cfg.level == "youxidating_a"){
            f = 0.05f;
            a = 3000 * b;
        }else if(cfg.level == "youxidating_b") {
            f = 0.1f;
            a = 5000 * b;
        }else if(cfg.level == "youxidating_s") {
            f = 0.2f;
            a = 8000 * b;
        }

        UIEventListener.Get(cancelBtn.gameObject).onClick = cancelDown;
        UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
        MatchManager.playerLevel = MatchManager.pvpLevel;
        config = GameFacadeManager.Instance.getCarQianghuaConfig();
        // Grade bonus on top of the base reward. Example: grade b doubled gives a = 10000, and f =
        // 0.1 raises it to 11000.
        a += ((int)(f * a));
        // Assigns money directly to a; what the money setter does with this is defined in
        // ConfigManager.
        ConfigManager.GetInstance().belongs = a;
        coinL.text = "+" + a.ToString()+"("+config.coinAdd +"%)";



        NewMatchUI match = (NewMatchUI)UIManager.GetInstance().getUI(PageType.match);
        // Copies the finish time text from the HUD, which must still be registered under
        // PageType.match.
        timeL.text = match.timeL.text;
        ConfigManager cfgM = ConfigManager.GetInstance();
        // The ternary keeps the smaller of the two levels.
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
