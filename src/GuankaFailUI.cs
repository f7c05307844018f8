/*
 * Fail popup. Outside KILL_MATCH and while ConfigManager.idx is below 4, it searches the fail
 * page's peizhi car IDs for one that isExistUnLockCar reports false, shows that car and points the
 * back button at a test drive. Otherwise the back button closes the popup and opens Jiesuan as a
 * loss. idx is kept in ConfigManager, so the next failure resumes the search where this one
 * stopped.
 */
using UnityEngine;

public class GuankaFailUI : PopBase {

	public UIButton backBtn;
	public UILabel shijiaL;
	public UILabel lostL;
	public UIButton shijiaBtn;
	public GameObject shijiaObj;
	public UISprite carportSp;
	private string[] peizhiArr;
	private int shijiaID;
	public UILabel fuckL;

	void Start () {
	}

	public void UpdateShijia()
	{
		//获得试驾信息　并刷新试驾信息。
		CarConfig car = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)shijiaID);
		carportSp.spriteName = car.carlogo;
		shijiaL.text = car.name;
	}

	//能试家则返回true ，否则返回false
	public bool isFuckLockCar(){
		shijiaID = int.Parse( peizhiArr[ ConfigManager.GetInstance().idx ]);
		bool isLock = ConfigManager.GetInstance().isExistUnLockCar( shijiaID );
		while ( isLock )
		{
			ConfigManager.GetInstance().idx ++;
			if ( ConfigManager.GetInstance().idx >= 4 )
			{
				return false;
			}
			shijiaID= int.Parse( peizhiArr[ ConfigManager.GetInstance().idx ]);
			isLock = ConfigManager.GetInstance().isExistUnLockCar( shijiaID );
		}
		if ( ConfigManager.GetInstance().idx >= 4 )
		{
			return false;
		}else{
			return true;
		}
	}
	
	public override void Refresh( System.Object refreshData )
	{
		base.Refresh( refreshData );
		PageConfig pageCfg = ConfigManager.GetInstance()._pagesCfgs.GetCfg( PageType.fail.ToString() );
		peizhiArr =  pageCfg.peizhi.Split(',');

		if ( MatchManager.matchType != MatchType.KILL_MATCH && ConfigManager.GetInstance().idx < 4 )
		{
			shijiaObj.SetActive( true );
			shijiaID = int.Parse( peizhiArr[ ConfigManager.GetInstance().idx ]);
	
			bool can = isFuckLockCar();
			// The search may have moved idx up to 4, so it is checked again before the car is
			// shown.
			if (  ConfigManager.GetInstance().idx < 4 ){
				Debug.Log( "卧槽尼玛" );
				UpdateShijia();
				fuckL.text = "点击屏幕试驾";
				UIEventListener.Get( backBtn.gameObject ).onClick = this.shijiaDown;
			}else{
				shijiaObj.SetActive( false );
				UIEventListener.Get( backBtn.gameObject ).onClick = this.backDown;
			}
		}else{
			shijiaObj.SetActive( false );
			UIEventListener.Get( backBtn.gameObject ).onClick = this.backDown;
		}
		// TAOTAI_MATCH only changes the loss label's text.
		if(MatchManager.matchType == MatchType.TAOTAI_MATCH){
			lostL.text = "淘汰";
		}
		SoundController.instance.PlayBgmSound("lose",true);
	}

	void shijiaDown(  GameObject go )
	{
		GameFacadeManager.isShareSignal = true;
		GameFacadeManager.Instance.loadShijiaLevel( shijiaID );
	}
	
	void backDown(  GameObject go )
	{
		Exit();
		// IsSuccess false opens Jiesuan as a loss.
		Jiesuan jiesuanUI = UIManager.GetInstance().openUI(PageType.jiesuan) as Jiesuan;
		jiesuanUI.IsSuccess = false;
	}
}
