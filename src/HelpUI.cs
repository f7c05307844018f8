/*
 * Help popup that calls Refresh(null) from Start and exits when closed.
 */
using UnityEngine;

public class HelpUI : PopBase {

	public UIButton closeBtn;

	void Start () {
		UIEventListener.Get( closeBtn.gameObject ).onClick = this.CloseBtnDown;
		Refresh( null );
	}
	
	void CloseBtnDown(  GameObject go )
	{
		Exit();
	}
}
