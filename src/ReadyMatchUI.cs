/*
 * Pre-race page. Start fills each item slot with text from three comma-separated lists in the page
 * config. Refresh hides the top bar's match section and shows the owned counts of the three
 * consumables. The start button launches either the guide, a ladder race or the current level, and
 * Exit shows the top bar's match section again.
 */
using UnityEngine;
using System;

public class ReadyMatchUI : DangPage {

    public ReadyMatchItem[] readyItemArr;
    public UIButton startBtn;

    private TopUI topUI;

    protected override void Start () {
        transform.localPosition = Vector3.zero;
        UIEventListener.Get(startBtn.gameObject).onClick = startDown;
        PageConfig pageCfg = ConfigManager.GetInstance()._pagesCfgs.GetCfg(PageType.readymatch.ToString());
        // The three lists are indexed together by slot, so each must have at least
        // readyItemArr.Length entries; otherwise Start throws.
        string[] cgf = pageCfg.peizhi.Split(',');
        string[] cgf2 = pageCfg.dhpeizhi.Split(',');
        string[] cgf3 = pageCfg.czpeizhi.Split(',');

        for(int i = 0; i < readyItemArr.Length; i++) {
            readyItemArr[i].setText(cgf[i], cgf2[i], cgf3[i]);
        }
    }

    public override void Refresh(object refreshData) {
        base.Refresh(refreshData);

        if(topUI == null) {
            topUI = (TopUI)UIManager.GetInstance().getUI(PageType.top);
        }
        // Hides part of the top bar while this page is shown. Exit restores it with openInMatch,
        // so the two calls must stay paired.
        topUI.closeInMatch();
        // Slots 1 to 3 show the counts of items 1 to 3. Slot 0 has no count label.
        readyItemArr[1].skillnumL.gameObject.SetActive(true);
        readyItemArr[2].skillnumL.gameObject.SetActive(true);
        readyItemArr[3].skillnumL.gameObject.SetActive(true);
        readyItemArr[1].skillnumL.text = "当前数量" + ConfigManager.GetInstance().currItem1.ToString();
        readyItemArr[2].skillnumL.text = "当前数量" + ConfigManager.GetInstance().currItem2.ToString();
        readyItemArr[3].skillnumL.text = "当前数量" + ConfigManager.GetInstance().currItem3.ToString();
    }

    public void startDown(GameObject go) {
        if (!GameFacadeManager.isGuide)
        {
            ConfigManager cfgM = ConfigManager.GetInstance();
            // Outside the guide, the current level starts and one stamina is taken.
            // After a ladder challenge or a revenge, the ladder race starts instead.
            if (GameFacadeManager.worldEnter || GameFacadeManager.Instance.isPvPFuChou)
            {
                // Both flags are cleared before loading, so the next start from this page enters a
                // normal level unless one of them is set again.
                GameFacadeManager.worldEnter = GameFacadeManager.Instance.isPvPFuChou = false;
                GameFacadeManager.Instance.loadPVPLevel();
            }
            else
                GameFacadeManager.Instance.enterMatch(cfgM.currLevel, -1);
            ConfigManager.GetInstance().tili = -1;
        }
        else
        {
            // In guide mode the guide match starts and no stamina is taken.
            GameFacadeManager.Instance.enterGuide();
        }
    }

    public override void Exit() {
        base.Exit();
        if(topUI == null) {
            topUI = (TopUI)UIManager.GetInstance().getUI(PageType.top);
        }
        topUI.openInMatch();
    }
	// Update is called once per frame
	void Update () {
		// The facade's back-key check runs from this page's Update, so it only works while this page
		// is active.
		GameFacadeManager.Instance.backEscape();
	}
}
