/*
 * Popup that refreshes from Start or open() and exits when its close button is clicked.
 */
using UnityEngine;

public class HuodongUI : PopBase {

	public UIButton closeBtn;

	void Start () {
		UIEventListener.Get( closeBtn.gameObject ).onClick = this.closeDown;
		Refresh( null );
	}

	void closeDown( GameObject go )
	{
		Exit();
	}

	public void open()
	{
		Refresh( null );
	}

	void Update () {
	
	}
}
