/*
 * Purchase prompt: open stores the amount and writes the message, and confirm and close both only
 * Exit.
 */
using UnityEngine;

public class GoumaiCarUI : PopBase {
	public UIButton closeBtn;
	public UIButton confirmBtn;
	private int carId;
	private int money;
	public UILabel myL;

	// Use this for initialization
	void Start () {
		UIEventListener.Get( closeBtn.gameObject ).onClick = this.closeDown;
		UIEventListener.Get( confirmBtn.gameObject ).onClick = this.confirmDown;
	}
	
	public override void Refresh( System.Object refreshData )
	{
		base.Refresh( refreshData );
	}

	//从obj里传来 1为购买金币，２为购买１０元
	public void open( int n ,int M )//把数据赋给显示文本
	{
		money = M;//需要的金币或者金额money
		//1 金币界面，2.软件币界面
		if ( n == 1 )
		{
			myL.text =  "您的金币不足，" + "\n" + "是否花费"+ money /10000 +"元" + "\n" + "立刻购买"+ money +"金币。";
		}else{
			myL.text =  "是否花费"+ money +"元" +"\n" + "解锁此车";
		}
	}

	void closeDown( GameObject go )
	{
		Exit();
	}

	void confirmDown( GameObject go )
	{
		Exit();
	}
	
	void Update () {
	
	}
}
