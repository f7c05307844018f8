/*
 * Popup whose label is cleared on every Refresh; confirm passes the label's text to
 * GameFacadeManager.duihuan and close exits. Start and open both call Refresh(null).
 */
using UnityEngine;

public class DuihuanUI : PopBase {

	public UIButton closebtn;
	public UIButton confirmBtn;
	public UILabel textL;
	int l;

	// Use this for initialization
	void Start () {
		UIEventListener.Get( closebtn.gameObject ).onClick = this.closeDown;
		UIEventListener.Get( confirmBtn.gameObject ).onClick = this.confirmDown;
		Refresh( null );
	}

	
	public void open()
	{
		Refresh( null );
	}
	
	public override void Refresh( System.Object refreshData )
	{
		base.Refresh( refreshData );

		textL.text = string.Empty;
	}

	void closeDown( GameObject go )
	{
		Exit();
	}

	void confirmDown( GameObject go )
	{
		GameFacadeManager.Instance.duihuan( textL.text );
	}

	void Update () {
	
	}
}
