/*
 * Level preview popup. setLevel stores the level id and fills the description, name, mode title
 * and item counts from that level's config. The start button makes it the current level, sets the
 * match type, equips the car selected in the car port and switches the game to the matching state.
 * Closing exits the popup and moves it below the screen.
 */
using UnityEngine;
using System.IO;

public class PopModelUI : PopBase {

    public UILabel bonu1L;
    public UILabel bonu2L;
    public UILabel bonu3L;
    public UILabel introduceL;
    public UIButton item1B;
    public UIButton item2B;
    public UIButton item3B;
    public UILabel item1L;
    public UILabel item2L;
    public UILabel item3L;
    public UIButton startBtn;
    public UIButton closeBtn;
    public UILabel modelNameL;
    public UILabel matchnameL;

    public int levels;

    public TweenPosition p1;
    public TweenPosition p2;

	// Use this for initialization
	void Start () {
        UIEventListener.Get(startBtn.gameObject).onClick = startDown;
        UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
	}

	// Update is called once per frame
	void Update () {
	
	}

    public void startDown(GameObject go) {
        ConfigManager.GetInstance().currLevel = levels;
        loadLevel(levels);
    }
    /// <summary>
    /// Uses the car config for UICarPort.Instance.idx and the match type stored in the level
    /// config. If no car config is found, the level and match type are still set, but no parts are
    /// equipped and the game stays on this page.
    /// </summary>
    private void loadLevel(int Id) {
        CarConfig myType = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)UICarPort.Instance.idx);
        LevelConfig lvC = ConfigManager.GetInstance()._levelsCfgs.GetCfg(Id);

        ConfigManager.GetInstance().currLevel = Id;

        MatchManager.matchType = (MatchType)lvC.matchtype;

        if(myType != null) {
            // A fresh EquipPart carrying only the car id replaces the player's equipped parts.
            EquipPart equipparts = new EquipPart();
            equipparts.CarID = myType.ID;
            Player.GetInstance().UserMod.equipParts = equipparts;
            GameFacadeManager.Instance.nextPage(GameState.Matching);
        }
    }
    public void closeDown(GameObject go) {
        Debug.Log("close");
        Exit();
        // Exit alone does not hide the popup, so it is pushed 800 units down out of view.
        gameObject.transform.localPosition = new Vector3(0, -800, 0);
    }

    /// <summary>
    /// Must be called before startDown, since startDown launches whatever is in levels. Only lap,
    /// kill, time and parkour modes set modelNameL; other modes keep the previous title.
    /// </summary>
    public void setLevel(int l) {
        Debug.Log("level--------------- " + l);
        levels = l;
        LevelConfig lvC = ConfigManager.GetInstance()._levelsCfgs.GetCfg(levels);
        if(lvC != null) {
            introduceL.text = lvC.introduce;
            matchnameL.text = lvC.name;
            if(lvC.matchtype == (int)MatchType.LAP_MATCH) {
                modelNameL.text = "排位赛模式";
            } else if(lvC.matchtype == (int)MatchType.KILL_MATCH) {
                modelNameL.text = "破坏赛模式";
            } else if(lvC.matchtype == (int)MatchType.TIME_MATCH) {
                modelNameL.text = "限时赛模式";
            } else if (lvC.matchtype == (int)MatchType.PAOKU_MATCH)
            {
                modelNameL.text = "跑酷赛模式";
            }
        }
        setItemNum();
    }

    /// <summary>
    /// Shows each item count prefixed with "X", for example "X3".
    /// </summary>
    public void setItemNum() {
        item1L.text = "X" + ConfigManager.GetInstance().currItem1;
        item2L.text = "X" + ConfigManager.GetInstance().currItem2;
        item3L.text = "X" + ConfigManager.GetInstance().currItem3;
    }
}
