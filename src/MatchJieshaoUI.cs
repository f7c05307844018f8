/*
 * Shows a pre-race panel for the current level and starts the race. Start reads the level's match
 * type into the static MatchManager.matchType and fills the mode name and description labels from
 * it. The start button builds a fresh EquipPart for the car selected in UICarPort and moves the
 * game to the Matching state. Close hides the panel and refreshes the car port.
 */
using UnityEngine;

public class MatchJieshaoUI : MonoBehaviour
{
    public UIButton skill1;
    public UIButton skill2;
    public UIButton skill3;
    public UIButton startBtn;
    public UIButton closeBtn;
    public UILabel bonu1;
    public UILabel bonu2;
    public UILabel bonu3;
    public UILabel nameL;
    public UILabel modelL;
    public UILabel jieshaoL;
    public GameObject gg;
    void Start()
    {
        CarConfig cfg = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)UICarPort.Instance.idx);
        LevelConfig lcfg = ConfigManager.GetInstance()._levelsCfgs.GetCfg(ConfigManager.GetInstance().currLevel);
        // MatchManager.matchType is static and shared, so the mode read here is the one in place
        // when startDown leads into Matching.
        MatchManager.matchType = (MatchType)lcfg.matchtype;
        UIEventListener.Get(skill1.gameObject).onClick = s1Down;
        UIEventListener.Get(skill2.gameObject).onClick = s2Down;
        UIEventListener.Get(skill3.gameObject).onClick = s3Down;
        UIEventListener.Get(startBtn.gameObject).onClick = startDown;
        UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
        nameL.text = "夜间巡游";
        // Match types not listed below leave modelL and jieshaoL showing whatever they held
        // before.
        if (MatchManager.matchType == MatchType.KILL_MATCH)
        {
            modelL.text = "击杀赛模式";
            jieshaoL.text = "杀死指定数量汽车";
        }
        else if (MatchManager.matchType == MatchType.LAP_MATCH)
        {
            modelL.text = "排位赛模式";
            jieshaoL.text = "尽快到达终点，前三名获得赛道优胜";
        }
        else if (MatchManager.matchType == MatchType.TIME_MATCH)
        {
            modelL.text = "竞速赛模式";
            jieshaoL.text = "到达指定排名获取胜利";
        }
    }
    /// <summary>
    /// The new EquipPart replaces the player's whole equipParts, so only CarID is set on it. If no
    /// car config matches UICarPort's idx, nothing happens and the state does not change.
    /// </summary>
    void loadLevel()
    {
        CarConfig cfg = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)UICarPort.Instance.idx);
        if (cfg != null)
        {
            EquipPart equip = new EquipPart();
            equip.CarID = cfg.ID;
            Player.GetInstance().UserMod.equipParts = equip;
            GameFacadeManager.Instance.nextPage(GameState.Matching);
        }
    }

    public void s1Down(GameObject go)
    {
      
    }

    public void s2Down(GameObject go)
    {
       
    }

    public void s3Down(GameObject go)
    {
       
    }

    public void startDown(GameObject go)
    {
        loadLevel();
    }

    public void closeDown(GameObject go)
    {
        gameObject.SetActive(false);
        UICarPort.Instance.Refresh(null);
    }
    void Update()
    {
    }
}
