/*
 * Runs a popup that sells the unlock of a big level for the price in the lockmatch page config.
 * Start reads and shows that price. On confirm, it charges the price and, if the charge succeeds,
 * unlocks bigLebel and redraws the level screen. Refresh and Exit raise and restore the shared
 * mask panel's depth around the popup's lifetime.
 */
using UnityEngine;

public class LockMatchUI : PopBase
{
    public UIButton closeBtn;
    public UIButton confirmBtn;
    public UILabel diamondL;
    /// <summary>
    /// Index of the big level to unlock, set from outside before confirm is pressed.
    /// </summary>
    public int bigLebel = 0;
    private int l = 0;
    void Start()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
        UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
        ConfigManager cm = ConfigManager.GetInstance();
        PageConfig pg = cm._pagesCfgs.GetCfg(PageType.lockmatch.ToString());
        // int.Parse throws a FormatException if priceMoney is not a whole number, so the price
        // label is never set in that case.
        l = int.Parse(pg.priceMoney);
        diamondL.text = pg.priceMoney;
    }
    private void closeDown(GameObject go)
    {
        Exit();
    }

    private void confirmDown(GameObject go)
    {
        // Exit runs first, so the mask depth is back at 23 before the level screen is redrawn or
        // the tip opens.
        Exit();
        bool b = GameFacadeManager.Instance.costGold(l, 0, false, true);
        if (b)
        {
            ConfigManager.GetInstance().setUnLockBigLevel(bigLebel);
            NewLevelUI lev = UIManager.GetInstance().getUI(PageType.level) as NewLevelUI;
            lev.updateUI();
        }
        else
        {
            GameFacadeManager.Instance.openTipTxt("金币不足");
        }
    }
    public override void Refresh(object refreshData)
    {
        base.Refresh(refreshData);
        UIPanel up = UIManager.GetInstance().maskUI.GetComponent<UIPanel>();
        // Depth 90 puts the mask panel above the panels behind this popup while it is open; Exit
        // puts it back to 23.
        up.depth = 90;
    }
    public override void Exit()
    {
        base.Exit();
        UIPanel up = UIManager.GetInstance().maskUI.GetComponent<UIPanel>();
        up.depth = 23;
    }
    void Update()
    {

    }
}
