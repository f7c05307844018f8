/*
 * Runs a discount-offer popup that reads four numbers from the tehui page config. Awake puts them
 * on labels. getBonus writes them into ConfigManager: three item counts and a coin amount. The
 * second button moves the game to the scUI state. Exit and closing both hide the shared mask.
 */
using UnityEngine;

public class MeiritehuiUI : PopBase
{
    public UIButton closeBtn;
    public UIButton fucouBtn;
    public UILabel skill1L;
    public UILabel skill2L;
    public UILabel skill3L;
    public UILabel skill4L;
    public UILabel coinL;
    string[] arr;
    void Awake()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
        UIEventListener.Get(fucouBtn.gameObject).onClick = fuchouDown;
        PageConfig pg = ConfigManager.GetInstance()._pagesCfgs.GetCfg(PageType.tehui.ToString());
        // arr needs at least four entries. Entries 0 to 2 are item counts and entry 3 is the coin
        // amount, shown twice: once on its own and once after the coin prefix.
        arr = pg.peizhi.Split(',');
        skill1L.text = arr[0];
        skill2L.text = arr[1];
        skill3L.text = arr[2];
        skill4L.text = arr[3];
        coinL.text = "金币加" + arr[3];
    }

    /// <summary>
    /// Each int.Parse throws on a non-number. Because each assignment runs before the next parse,
    /// any values written before the throw stay set.
    /// </summary>
    public void getBonus()
    {
        ConfigManager.GetInstance().currItem1 = int.Parse(arr[0]);
        ConfigManager.GetInstance().currItem2 = int.Parse(arr[1]);
        ConfigManager.GetInstance().currItem3 = int.Parse(arr[2]);
        ConfigManager.GetInstance().belongs = int.Parse(arr[3]);
        GameFacadeManager.Instance.openTipTxt("奖励领取成功");
    }

    private void closeDown(GameObject go)
    {
        Exit();
        UIManager.GetInstance().maskUI.gameObject.SetActive(false);
    }
    private void fuchouDown(GameObject go)
    {
        GameFacadeManager.Instance.nextPage(GameState.scUI);
        Exit();
    }

    public override void Refresh(object refreshData)
    {
        base.Refresh(refreshData);
        gameObject.SetActive(true);
        // Both the popup object and its first UI unit are switched on, so the panel shows even if
        // either was left inactive.
        uiUnits[0].SetActive(true);
    }

    public override void Exit()
    {
        base.Exit();
        UIManager.GetInstance().maskUI.gameObject.SetActive(false);
    }

    private void closeL()
    {

    }
    void Update()
    {

    }
}
