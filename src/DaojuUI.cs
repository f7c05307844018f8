/*
 * Lets the player set counts for three skill items, stored in skillArr, and shows their total
 * price from the daoju page config's peizhi list. Bindex picks the item being edited and Num
 * changes its count, and both setters redraw the labels. While the popup is open, time is paused
 * and the car camera is off. Confirm reads the total back from countL and either spends it through
 * matchContinue or, when gold is short, opens GoumaiDefUI with this popup as father, which reports
 * back through matchContinue.
 */
using UnityEngine;

public class DaojuUI : PopBase {
	public UISprite skillSp;
	public UILabel numL;
	public UILabel countL;
	public UIButton leftBtn;
	public UIButton rightBtn;
	public UIButton closeBtn;
	public UIButton confirmBtn;
	public UIButton cancelBtn;
	public UIButton skillBtn;
	private string[] peizhiArr;
	private int bindex=0;
	private int[] skillArr = new int[3]{ 10,10,10};
	private int num = 10;
	/// <summary>
	/// Clamps at 0, stores the count in the slot for bindex and sets countL to the sum of count
	/// times price over all three slots; with counts {10,0,0} and prices 5, 8 and 12 it reads 50.
	/// peizhiArr loads on first use and needs three integer entries.
	/// </summary>
	public int Num { 
		get{ return num;}
		set{
			num = value;
			if ( num < 0 )
			{
				num = 0;
			}
			skillArr[ bindex ] = num;

			Debug.Log( "bindex "  +bindex );
			if ( peizhiArr == null )
			{
				PageConfig pageCfg = ConfigManager.GetInstance()._pagesCfgs.GetCfg( PageType.daoju.ToString() );
				peizhiArr = pageCfg.peizhi.Split( ',' );
			}
			int price = int.Parse( peizhiArr[ bindex ]);

			countL.text = ( skillArr[ 0 ] * int.Parse( peizhiArr[ 0 ] ) + skillArr[ 1 ] * int.Parse( peizhiArr[ 1 ] ) + skillArr[ 2 ] * int.Parse( peizhiArr[ 2 ] ) ).ToString();
			numL.text = num.ToString();
		}
	}

	/// <summary>
	/// Wraps: above 2 goes to 0 and below 0 goes to 2, so skillDown cycles 0, 1, 2, 0. Assigning
	/// through Num redraws both labels for the chosen slot.
	/// </summary>
	private int Bindex {
		get{
			return bindex;
		}
		set{
			bindex = value;
			if ( value > 2 )
			{
				bindex = 0;
			}
			if ( value < 0 )
			{
				bindex = 2;
			}
			Num = skillArr[ bindex ];
			if ( bindex == 0 )
			{
				skillSp.spriteName = "ui_quanchangtisu";
			}else if ( bindex == 1 )
			{
				skillSp.spriteName = "ui_fangyu";
			}else if ( bindex == 2 )
			{
				skillSp.spriteName = "ui_leidian";
			}
		}
	}


	// Use this for initialization
	void Start () {
		UIEventListener.Get( skillBtn.gameObject ).onClick = this.skillDown;
		UIEventListener.Get( leftBtn.gameObject ).onClick = this.leftDown;
		UIEventListener.Get( rightBtn.gameObject ).onClick = this.rightDown;
		UIEventListener.Get( closeBtn.gameObject ).onClick = this.closeDown;
		UIEventListener.Get( confirmBtn.gameObject ).onClick = this.confirmDown;
		UIEventListener.Get( cancelBtn.gameObject ).onClick = this.cancelDown;
	}

	// 1 2 3 对应  全程体素，防御力 ，雷电
	public void open( int n)
	{
		GameFacadeManager.Instance.canTouchEvent = true;
		switch( n )
		{
		case 1 :
			 skillArr = new int[ 3]{ 10,0,0};
			Bindex = 0;
			break;
		case 2 :
			skillArr = new int[ 3]{ 0,10,0};
			Bindex = 1;
			break;
		case 3 :
			 skillArr = new int[ 3]{ 0,0,10};
			Bindex = 2;
			break;
		}
	}
	
	public void syMoney()
	{
		int chazhi = ConfigManager.GetInstance().belongs - int.Parse( countL.text );
	}		
	
	/// <summary>
	/// Sets timeScale to 0 and turns the CarCamera off; Exit restores both.
	/// </summary>
	public override void Refresh( System.Object refreshData )
	{
		base.Refresh( refreshData );
		syMoney();
		Time.timeScale = 0;

		CarCamera.Instance.enabled = false;
	}
	
	public override void Exit()
	{	
		base.Exit();
		GameFacadeManager.Instance.canTouchEvent = false;
		Time.timeScale = 1;
		CarCamera.Instance.enabled = true;
	}
	
	void skillDown( GameObject go )
	{
		Bindex ++;
	}

	void leftDown( GameObject go )
	{
		// Decrements only while the count is above 1, so this button stops at 1 although Num would
		// allow 0.
		if ( skillArr[ bindex ] > 1 )
		{
			Num--;
		}

		syMoney();
	}
	
	void rightDown( GameObject go )
	{
		Num ++;

		syMoney();
	}

	void closeDown( GameObject go )
	{
		Exit();
	}
	
	void confirmDown( GameObject go )
	{
		int cost = int.Parse( countL.text );
		bool canGoumai = GameFacadeManager.Instance.isGoldEnough( cost );
		if ( !canGoumai )
		{
			// GoumaiDefUI gets the full cost as the needed money; its payment result returns here
			// through matchContinue.
			base.isOpen = false;
			//弹出１０元充值选择面板
			GoumaiDefUI  goumaiDefUI = UIManager.GetInstance().openUI( PageType.goumaidef ) as GoumaiDefUI;
			goumaiDefUI.setFatherUI( this );
			goumaiDefUI.setText( cost ,0 );
			return ;
		}else{
			matchContinue( true );
		}
	}
	
	void cancelDown( GameObject go )
	{
		Exit();
	}

	void Update () {
	
	}

	/// <summary>
	/// On true, assigns -cost to belongs, stores the three counts as current items and writes them
	/// to the match UI's labels. Either way it exits and closes the matchsz page if one exists.
	/// </summary>
	public override void matchContinue( bool isContinue )
	{
		if ( isContinue )
		{
			int cost = int.Parse( countL.text );
			ConfigManager.GetInstance().belongs = -cost ;
			ConfigManager.GetInstance().currItem1 = skillArr[0] ;
			ConfigManager.GetInstance().currItem2 = skillArr[1];
			ConfigManager.GetInstance().currItem3 = skillArr[2];
			NewMatchUI matchUI = UIManager.GetInstance().getUI( PageType.match) as NewMatchUI;
			matchUI.chanceItemLabel( matchUI.item1L ,ConfigManager.GetInstance().currItem1);
			matchUI.chanceItemLabel( matchUI.item2L ,ConfigManager.GetInstance().currItem2);
			matchUI.chanceItemLabel( matchUI.item3L ,ConfigManager.GetInstance().currItem3);
			Exit();
		}else{
			Exit();
		}
		if ( UIManager.GetInstance().isExistPage( PageType.matchsz ) )
		{
			UIManager.GetInstance().closeUI( PageType.matchsz );
		}
	}
}
