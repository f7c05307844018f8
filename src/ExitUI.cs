/*
 * Popup with close, cancel and confirm buttons: close and cancel only call Exit, while confirm
 * calls Exit and then Application.Quit.
 */
using UnityEngine;

public class ExitUI : PopBase {

	public UIButton confirmBtn;
	public UIButton cancelBtn;
	public UIButton closeBtn;

	// Use this for initialization
	void Start () {
		UIEventListener.Get( closeBtn.gameObject ).onClick = this.closeDown;
		UIEventListener.Get( cancelBtn.gameObject ).onClick = this.cancelDown;
		UIEventListener.Get( confirmBtn.gameObject ).onClick = this.confirmDown;
	}
	
	void closeDown( GameObject go )
	{
		Exit();
	}

	void cancelDown( GameObject go )
	{
		Exit();
	}

	void confirmDown( GameObject go )
	{
		Exit();
		Application.Quit();
	}
}
