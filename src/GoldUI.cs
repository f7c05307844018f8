/*
 * Gold purchase popup. While it is open, the shared mask panel's depth is raised to 90, and Exit
 * sets it back to 23. Confirm builds an order ID and passes it to callAndroid; orderNotify then
 * exits and reports the result.
 */
using UnityEngine;

public class GoldUI : PopBase {
	public UIButton closeBtn;
	public UIButton confirmBtn;
	public int bigLebel;//1表示在shop,2表示在　换车　界面
	int l;


	void Start () {
		UIEventListener.Get( closeBtn.gameObject ).onClick = this.closeDown;
		UIEventListener.Get( confirmBtn.gameObject ).onClick = this.confirmDown;

		ConfigManager C = ConfigManager.GetInstance();
		PageConfig tipsCfg = C._pagesCfgs.GetCfg( PageType.gold.ToString() );
		l = int.Parse( tipsCfg.priceMoney );
	}
	

	void closeDown( GameObject go )
	{
		Exit();
	}

	public override void Refresh( System.Object refreshData )
	{
		base.Refresh( refreshData );
		UIPanel pan = UIManager.GetInstance().maskUI.GetComponent< UIPanel>();
		pan.depth = 90;
	}

	public override void Exit()
	{	
		base.Exit();

		UIPanel pan = UIManager.GetInstance().maskUI.GetComponent< UIPanel>();
		pan.depth = 23;
	}

	void Update () {
	}
	//购买金币
	void confirmDown( GameObject go )
	{
		string orderId = GameFacadeManager.convertRMB2Order( 5 , 2 );
		SoundController.callAndroid(  "GameController" ,"receiveGold",orderId ,"2" +(string.Empty) );
	}

	/// <summary>
	/// Only a result ending in "1|" counts as success and adds one to buyGoldNum; any other string
	/// reports failure.
	/// </summary>
	void orderNotify( string str )
	{
		Exit();
		if ( str.EndsWith( "1|")  )
		{
			GameFacadeManager.Instance.openTipTxt( "购买成功" );
			ConfigManager.GetInstance().buyGoldNum ++;
		}else{
			GameFacadeManager.Instance.openTipTxt( "支付失败" );
		}
	}
}
