/*
 * Top-up popup with three modes chosen by popType: 0 offers the smallest shop gold pack that
 * covers a shortfall, 1 sells for money, and 2 only shows a tip. Modes 0 and 1 set isWaitPayResult
 * and send an order ID through callAndroid, and orderNotify takes the result, credits gold in mode
 * 0 and reports to the father UI through matchContinue. convert2Text loads the shop config itself,
 * so it does not depend on Start having run.
 */
using System;
using UnityEngine;

public class GoumaiDefUI : PopBase {
	public UIButton closeBtn;
	public UIButton confirmBtn;
	public UILabel jinbibzL;
	public UILabel jinb2yL;
	public UILabel y2jinbL;
	public UILabel title;

	//边走边换界面
	private UIBase fatherUI;
	//０为边走边换，１为购物
	public int popType;
	private int money;
	private PageConfig p;
	private int[] rmbYIniArr;
	private int[] jinbiIniArr;

	void Start () {
		UIEventListener.Get( closeBtn.gameObject ).onClick = this.closeDown;
		UIEventListener.Get( confirmBtn.gameObject ).onClick = this.confirmDown;
		initPeizhi();
	}

	public void setFatherUI( UIBase fatherPop )
	{
		fatherUI = fatherPop;
	}

	//结束时释放焦点给商城
	void closeDown( GameObject go )
	{
		Exit();
		if ( fatherUI != null && popType != 1 && popType != 2 )
		{
			fatherUI.Exit();
			fatherUI.exitAfter();
			fatherUI = null;
		}
	}
	//购买成功后相关界面出现相关提示
	void confirmDown( GameObject go )
	{
		if ( fatherUI != null )
		{
			if ( popType == 0 )
			{
				int[] texts = convert2Text();
				GameFacadeManager.Instance.isWaitPayResult = true;
				
				string orderId = GameFacadeManager.convertRMB2Order( 1 , texts[1] );
				
				SoundController.callAndroid( "goumaidef(Clone)"   ,orderId );
			}
			else if ( popType == 1 )
			{
				GameFacadeManager.Instance.isWaitPayResult = true;
				string orderId = GameFacadeManager.convertRMB2Order( 2 , money );
				SoundController.callAndroid( "goumaiRMBcar(Clone)"  , orderId  );
			} 
			else if ( popType == 2 )
			{
				fatherUI.matchContinue( true );
				fatherUI = null;
				this.Exit();
			}
			
		}else{
			if ( popType == 0 )
			{
				int[] texts = convert2Text();
				GameFacadeManager.Instance.isWaitPayResult = true;
				
				string orderId = GameFacadeManager.convertRMB2Order( 1 , texts[1] );
				
				SoundController.callAndroid( "goumaidef(Clone)"   ,orderId );
			}
			else if ( popType == 1 )
			{
				GameFacadeManager.Instance.isWaitPayResult = true;
				string orderId = GameFacadeManager.convertRMB2Order( 2 , money );
				SoundController.callAndroid( "goumaiRMBcar(Clone)"  , orderId  );
			} 
			else if ( popType == 2 )
			{
				this.Exit();
			}
		}
	}

	/// <summary>
	/// On success, mode 0 assigns the chosen pack's gold texts[2] to belongs and a father is
	/// resumed with true; on failure a father gets false. isWaitPayResult is cleared in every case
	/// except success in mode 1 or 2 with no father.
	/// </summary>
	private void orderNotify( string str )
	{
		Exit();
		if ( str.EndsWith( "1|" ) )
		{
			GameFacadeManager.Instance.openTipTxt( "购买成功" );
			if ( fatherUI != null )
			{
				if ( popType == 0 )
				{
					int[] texts = convert2Text();
					ConfigManager.GetInstance().belongs = texts[2];
				}
				fatherUI.matchContinue( true );
				GameFacadeManager.Instance.isWaitPayResult = false;
				fatherUI = null;
			}else{
				if ( popType == 0 )
				{
					int[] texts = convert2Text();
					ConfigManager.GetInstance().belongs = texts[2];
					GameFacadeManager.Instance.isWaitPayResult = false;
				}
			}
		}else{
			if ( fatherUI != null )
			{
				fatherUI.matchContinue( false );
				fatherUI = null;
			}
			GameFacadeManager.Instance.openTipTxt( "支付失败" );
			GameFacadeManager.Instance.isWaitPayResult = false;
		}
	}
	//m:需要多少钱
	public void setText(int m , int outType = 0,string tip = null ,string level = null )
	{
		money = m;
		if ( popType == 0 )
		{
			int[] texts = convert2Text();
			jinbibzL.text = texts[0] + (string.Empty);
			jinb2yL.text = texts[1] + "元";
			y2jinbL.text = texts[2] + "金币";
		}else if ( popType == 1 )
		{
			jinbibzL.text = money + "元";
			jinb2yL.text = tip;
			title.text = level.Substring( level.Length-1,1).ToUpper();
		}else if ( popType == 2 )
		{
			jinbibzL.text = tip;
		}
	}
	
	void Update () {
	}

	/// <summary>
	/// Convert.ToInt32 throws on any entry that is not an integer string.
	/// </summary>
	public static int[] ToIntArray(string[] Content)
	{
		int[] ContentArray = new int[Content.Length];
		for (int i = 0; i < Content.Length; i++)
		{
			ContentArray[i] = System.Convert.ToInt32(Content[i].ToString());
		}
		return ContentArray;
	}

	//初始化配置信息
	private void initPeizhi()
	{
		if ( p == null )
		{
			
			p  = ConfigManager.GetInstance()._pagesCfgs.GetCfg( PageType.shop.ToString() );
			string[] strArr = p.peizhi.Split( ',' );
			string[] boxPeizhi = p.czpeizhi.Split( ',' );

			if ( strArr == null || boxPeizhi == null || boxPeizhi.Length != strArr.Length )
			{
				Debug.LogError( "商城配置文件错误！！！" );
				Debug.Break();
			}
			rmbYIniArr = ToIntArray( strArr );
			jinbiIniArr = ToIntArray( boxPeizhi );
		}
	}

	/// <summary>
	/// Returns {shortfall, money price, gold}, where shortfall is money minus belongs and the
	/// chosen pack is the first whose gold is at least the shortfall. A shortfall above the last
	/// pack takes the last pack. With packs of 1000 and 5000 gold, a shortfall of 1200 picks the
	/// 5000 pack; with no shortfall all three are 0.
	/// </summary>
	private int[] convert2Text()
	{
		initPeizhi();
		int[] result = new int[ 3 ];
		//需要购买的　金币　数量　
		int currJinbi = ConfigManager.GetInstance().belongs;
		int valueJinbi = money - currJinbi;
		if ( valueJinbi > 0 )
		{
			result[ 0 ] = valueJinbi;
			if (  valueJinbi > jinbiIniArr[ jinbiIniArr.Length -1 ] )
			{
				result[ 1 ] = rmbYIniArr[ jinbiIniArr.Length -1 ];
				result[ 2 ] = jinbiIniArr[ jinbiIniArr.Length -1 ];
			}else{
				for ( int i = 0; i < jinbiIniArr.Length ; i++ )
				{
					if ( valueJinbi <= jinbiIniArr[ i ] )
					{
						result[ 1 ] = rmbYIniArr[ i ];
						result[ 2 ] = jinbiIniArr[ i ];
						break;
					}
				}
			}
		}

		return result;
	}
}
