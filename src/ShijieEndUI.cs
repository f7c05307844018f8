/*
 * Confirmation popup. Closing exits and refreshes the linked BuyShijiaUI. Confirming exits, runs
 * the optional exec callback and opens the jiesuan page with IsSuccess taken from the current
 * match controller's gameOver. It then closes the fail and victory pages.
 */
using UnityEngine;

public class ShijieEndUI : PopBase
{
	public UIButton closeBtn;

	public UIButton confirmBtn;

	public ShijieEndUI.fuckMethod exec;

	public BuyShijiaUI endShijia;

	public ShijieEndUI()
	{
	}

	private void Start()
	{
		UIEventListener.Get(this.closeBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.closeDown);
		UIEventListener.Get(this.confirmBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.confirmDown);
	}

	private void closeDown(GameObject go)
	{
		base.Exit();
		this.endShijia.Refresh(null);
	}

	private void confirmDown(GameObject go)
	{
		base.Exit();
		// exec is optional, and it runs before the jiesuan page opens.
		if (this.exec != null)
		{
			this.exec();
		}
		Jiesuan jiesuan = UIManager.GetInstance().openUI(PageType.jiesuan) as Jiesuan;
		jiesuan.IsSuccess = MatchControllderBase.currentMatchController.gameOver;
		UIManager.GetInstance().closeUI(PageType.fail);
		UIManager.GetInstance().closeUI(PageType.victory);
	}

	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
	}

	public delegate void fuckMethod();
}
