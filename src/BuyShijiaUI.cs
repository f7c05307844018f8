using UnityEngine;

/// <summary>
/// Test-drive (试驾) purchase page that ShijieEndUI holds as endShijia and shows when its close
/// button is pressed; PopBase's Refresh opens it as a popup. The buy button pays through billing
/// for the offer of the page successEnd chose by the test drive count (shijia1..4);
/// SoundController.receiveShijia gets the answer, with that page as 2..5.
/// </summary>
public class BuyShijiaUI : PopBase
{
	public UIButton buyBtn;

	private void Start()
	{
		UIEventListener.Get(this.buyBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.buyDown);
	}

	private void buyDown(GameObject go)
	{
		int page = ConfigManager.GetInstance().shijiaNum;
		PageConfig cfg = ConfigManager.GetInstance()._pagesCfgs.GetCfg("shijia" + page);
		string orderId = GameFacadeManager.convertRMB2Order(4, int.Parse(cfg.priceMoney));
		GameFacadeManager.Instance.isWaitPayResult = true;
		SoundController.callAndroid("GameController", "receiveShijia", orderId, (page + 1) + string.Empty);
	}
}
