/*
 * Gift-pack popup. Refresh loads the peizhi config for the first pack or the second pack,
 * depending on the libao flag. Confirm sends a payment order through SoundController.callAndroid.
 * orderNotify reads the payment result: on success it grants coins, items and energy from
 * peizhiArr and sets libao to 1, and on failure it shows a failure tip. Both paths close the popup
 * and call UpdateCarChapter.
 */
using UnityEngine;

public class LibaoUI : PopBase
{

    public UIButton confirmBtn;
    public UIButton closeBtn;
    private CarCamera carCamera;
    private PageConfig   config;
    private string[] peizhiArr;
    // Use this for initialization
    void Start()
    {

        UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
        UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
    }

    private void closeDown(GameObject go)
    {
        Exit();
    }

    private void confirmDown_bak(GameObject go)
    {
        Exit();
        ConfigManager.GetInstance().buyTotalDiamondChengjiu++;

        ConfigManager.GetInstance().isChengjiuConditionFinish(2, 34, ConfigManager.GetInstance().buyTotalDiamondChengjiu);
        ConfigManager.GetInstance().libao = 1;

        // peizhiArr indices 1, 2 and 3 hold the coins, the item count and the energy. Index 0 is
        // not read here.
        int c = int.Parse(peizhiArr[1]);
        int l = int.Parse(peizhiArr[2]);
        int t = int.Parse(peizhiArr[3]);

        ConfigManager.GetInstance().belongs = c;
        ConfigManager.GetInstance().currItem1 = l;
        ConfigManager.GetInstance().currItem2 = l;
        ConfigManager.GetInstance().currItem3 = l;
       
        if (t > 0)
        {
            ConfigManager.GetInstance().tili = t;
            UICarPort.Instance.updateBtn();
        }

        GameFacadeManager.Instance.openTipTxt("购买成功!金币+ " + c);

        ConfigManager.GetInstance().UpdateCarChapter();
    }

    private void confirmDown(GameObject go)
    {
        // libao 0 orders the first pack (amount 30, code 201). Any other value orders the second
        // pack (amount 20, code 202).
        if (ConfigManager.GetInstance().libao == 0)
        {
            string pay = GameFacadeManager.convertRMB2Order(3,30);
            SoundController.callAndroid("GameController", "receiveLibao", pay, 201 + string.Empty);
        }
        else 
        {
            string pay = GameFacadeManager.convertRMB2Order(3, 20);
            SoundController.callAndroid("GameController", "receiveLibao", pay, 202 + string.Empty);  
        }
    }

    private void orderNotify(string str)
    {
        Exit();
        // A result ending in "1|" counts as a successful payment; anything else counts as a
        // failure.
        if (str.EndsWith("1|"))
        {
            GameFacadeManager.Instance.openTipTxt("购买成功");
            ConfigManager.GetInstance().buyTotalDiamondChengjiu++;

            ConfigManager.GetInstance().isChengjiuConditionFinish(2, 34, ConfigManager.GetInstance().buyTotalDiamondChengjiu);
            ConfigManager.GetInstance().libao = 1;

            int c = int.Parse(peizhiArr[1]);
            int l = int.Parse(peizhiArr[2]);
            int t = int.Parse(peizhiArr[3]);

            ConfigManager.GetInstance().belongs = c;
            // The same count l goes to all three items.
            ConfigManager.GetInstance().currItem1 = l;
            ConfigManager.GetInstance().currItem2 = l;
            ConfigManager.GetInstance().currItem3 = l;

            if (t > 0)
            {
                ConfigManager.GetInstance().tili = t;
                UICarPort.Instance.updateBtn();
            }
            ConfigManager.GetInstance().UpdateCarChapter();
        }
        else
        {
            GameFacadeManager.Instance.openTipTxt("支付失败");
            ConfigManager.GetInstance().UpdateCarChapter();
        }
    }


    public override void Refresh(object refreshData)
    {
        base.Refresh(refreshData);
        // Invoke runs on scaled time, so timeScale 1 lets openMask fire after 0.3 s.
        Time.timeScale = 1;
        if (ConfigManager.GetInstance().libao == 0)
        {
            config = ConfigManager.GetInstance()._pagesCfgs.GetCfg(PageType.libao.ToString());
        }
        else
        {
            config = ConfigManager.GetInstance()._pagesCfgs.GetCfg(PageType.libao2.ToString());
        }

        // The peizhi string is split on commas and must have at least four fields for the grant
        // code to read.
        peizhiArr = config.peizhi.Split(new char[] { ',' });
        Invoke("openMask", 0.3f);
    }

    private void openMask()
    {
        // The check skips the mask if the popup closed during the delay.
        if (isOpen)
        {
            UIManager.GetInstance().maskUI.gameObject.SetActive(true);
        }
    }

    public void open()
    {
        Time.timeScale = 1;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
