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
        ConfigManager.Instance.MallBuyTimes++;

        ConfigManager.Instance.AchievementProcess(2, 34, ConfigManager.Instance.MallBuyTimes);
        ConfigManager.Instance.IsCanShowMallLibao = 1;

        int c = int.Parse(peizhiArr[1]);
        int l = int.Parse(peizhiArr[2]);
        int t = int.Parse(peizhiArr[3]);

        ConfigManager.Instance.CoinNum = c;
        ConfigManager.Instance.yueKaShield = l;
        ConfigManager.Instance.badUpgageType = l;
        ConfigManager.Instance.yueKaZhixianSpeedup = l;
       
        if (t > 0)
        {
            ConfigManager.Instance.TiliValue += t;
            UICarPort.Instance.updateBtn();
        }

        GameFacadeManager.Instance.LogInfo("购买成功!金币+ " + c);

        ConfigManager.Instance.UpdateCarChapter();
    }

    private void confirmDown(GameObject go)
    {
        if (ConfigManager.Instance.IsFirstMallLibao == 0)
        {
            string pay = GameFacadeManager.PayCode(3,30);
            SoundController.callAndroid("GameController", "receiveLibao", pay, 201 + string.Empty);
        }
        else 
        {
            string pay = GameFacadeManager.PayCode(3, 20);
            SoundController.callAndroid("GameController", "receiveLibao", pay, 202 + string.Empty);  
        }
    }

    private void orderNotify(string str)
    {
        Exit();
        if (str.EndsWith("1|"))
        {
            GameFacadeManager.Instance.LogInfo("购买成功");
            ConfigManager.Instance.MallBuyTimes++;

            ConfigManager.Instance.AchievementProcess(2, 34, ConfigManager.Instance.MallBuyTimes);
            ConfigManager.Instance.IsCanShowMallLibao = 1;

            int c = int.Parse(peizhiArr[1]);
            int l = int.Parse(peizhiArr[2]);
            int t = int.Parse(peizhiArr[3]);

            ConfigManager.Instance.CoinNum = c;
            ConfigManager.Instance.yueKaShield = l;
            ConfigManager.Instance.badUpgageType = l;
            ConfigManager.Instance.yueKaZhixianSpeedup = l;

            if (t > 0)
            {
                ConfigManager.Instance.TiliValue += t;
                UICarPort.Instance.updateBtn();
            }
            ConfigManager.Instance.UpdateCarChapter();
        }
        else
        {
            GameFacadeManager.Instance.LogInfo("支付失败");
            ConfigManager.Instance.UpdateCarChapter();
        }
    }


    public override void Refresh(object refreshData)
    {
        base.Refresh(refreshData);
        Time.timeScale = 1;
        if (ConfigManager.Instance.IsFirstMallLibao == 0)
        {
            config = ConfigManager.Instance.mPageConfig.GetCfg(PageType.libao.ToString());
        }
        else
        {
            config = ConfigManager.Instance.mPageConfig.GetCfg(PageType.libao2.ToString());
        }

        peizhiArr = config.peizhi.Split(new char[] { ',' });
        Invoke("openMask", 0.3f);
    }

    private void openMask()
    {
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
