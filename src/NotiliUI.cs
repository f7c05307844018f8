using UnityEngine;

public class NotiliUI : PopBase {

    public UIButton confirmBtn;
    public UIButton closeBtn;

	// Use this for initialization
	void Start () {
        UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
        UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
	}

    /// <summary>
    /// Costs 20000 through costGold. On success 10 stamina is added, which fills it to the cap of 10, and the
    /// labels on the pvp page are refreshed, so that page must already exist.
    /// </summary>
    private void confirmDown(GameObject go) {
        if (GameFacadeManager.Instance.costGold(20000, 0, false, true))
        {
            Exit();
            ConfigManager.GetInstance().tili = 10;
            JinjibisaiUI jj = (JinjibisaiUI)UIManager.GetInstance().getUI(PageType.pvp);
            jj.tiliL.text = ConfigManager.GetInstance().tili.ToString();
            jj.moneyL.text = ConfigManager.GetInstance().belongs.ToString();
            GameFacadeManager.Instance.openTipTxt("购买体力成功");
        }
        else
        {
            GameFacadeManager.Instance.openTipTxt("金币不足");
        }
    }
    private void closeDown(GameObject go) {
        Exit();
    }

    /// <summary>
    /// Raises the mask to depth 90 while this prompt is up; Exit puts it back to 23.
    /// </summary>
    public override void Refresh(object refreshData) {
        base.Refresh(refreshData);
        UIPanel uip = UIManager.GetInstance().maskUI.GetComponent<UIPanel>();
        uip.depth = 90;
    }

    public override void Exit() {
        base.Exit();
        UIPanel uip = UIManager.GetInstance().maskUI.GetComponent<UIPanel>();
        uip.depth = 23;
    }
}
