/*
 * Victory popup. On Start it shows the placing text for elimination and lap matches, or a plain
 * win text for other modes. Refresh plays the looping win music. The back button closes the popup
 * and opens the settlement page flagged as a success.
 */
using UnityEngine;

public class NewSuccessUI : PopBase {
    public UIButton backbtn;
    public UILabel slL;

    LevelConfig cfg = ConfigManager.GetInstance()._levelsCfgs.GetCfg(ConfigManager.GetInstance().currLevel);

    private bool delayClick;
    
    /// <summary>
    /// Maps rank index 3 to "first place", 2 to "second place" and 1 to "third place". Any other
    /// value leaves the label unchanged.
    /// </summary>
    private void setText(int r) {
        if(r == 3) {
            slL.text = "第一名";
        } else if(r == 2) {
            slL.text = "第二名";
        } else if(r == 1) {
            slL.text = "第三名";
        }
    }
	void Start () {
        UIEventListener.Get(backbtn.gameObject).onClick = backDown;

        int r = 0;
        if (MatchManager.matchType == MatchType.TAOTAI_MATCH|| MatchManager.matchType == MatchType.LAP_MATCH) {
            r =MatchControllderBase.currentMatchController._rankIndex;

            setText(r);
        }else {
            slL.text = "胜利";
        }
        transform.localPosition = Vector3.zero;
	}

    public override void Refresh(object refreshData) {
        isOpen = true;
        OnRefresh();
        openTween();
        SoundController.instance.PlayBgmSound("win",true);
    }
    public override void Exit() {
        OnExit();
    }

    /// <summary>
    /// Exit must run before the settlement page opens, because IsSuccess is set on the page
    /// instance that openUI returns.
    /// </summary>
    private void backDown(GameObject go) {
        Exit();

        Jiesuan jiesuan = (Jiesuan)UIManager.GetInstance().openUI(PageType.jiesuan);
        jiesuan.IsSuccess = true;
    }
}
