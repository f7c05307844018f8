/*
 * Page that shows the shared UIManager mask on Refresh and hides it again on Exit.
 */
using UnityEngine;

public class DangPage : UIBase {

	public override void Refresh( System.Object refreshData )
	{
		base.Refresh( refreshData );
		UIManager.GetInstance().maskUI.gameObject.SetActive( true );
	}
	
	public override void Exit()
	{	
		base.Exit();
		UIManager.GetInstance().maskUI.gameObject.SetActive( false );
	}
}
