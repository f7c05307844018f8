/*
 * A confirm/cancel popup used during a match. Confirm restores time scale 1 and either returns to
 * the jinji flow or enters the current level again with -1. Cancel closes the popup, turns off
 * watching and puts the current match controller back into its pre-match state.
 */
using UnityEngine;
public class zhanting : PopBase
{
	public UIButton qdtn;
	public UIButton qxtn;
	/// <summary>
	/// A field initializer, so this lookup runs when the component is created, before Awake or
	/// Start.
	/// </summary>
	private NewMatchUI matchUI = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
	private void Start()
	{
		UIEventListener.Get(this.qdtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.qdDown);
		UIEventListener.Get(this.qxtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.qxDown);
	}
	public void qdDown(GameObject go)
	{
		// canWatch is set true on confirm; qxDown sets it back to false.
		GameFacadeManager.Instance.canWatch = true;
		Time.timeScale = 1f;
		if (MatchManager.matchType == MatchType.JINJI_MATCH)
		{
			GameFacadeManager.Instance.nextPage(GameState.backJinji);
		}
		else
		{
			GameFacadeManager.Instance.enterMatch(ConfigManager.GetInstance().currLevel, -1);
		}
	}
	public void qxDown(GameObject go)
	{
		this.Exit();
		GameFacadeManager.Instance.canWatch = false;
		MatchControllderBase.currentMatchController.isWatch = false;
		MatchControllderBase.currentMatchController.ChangeState(MatchState.MATCH_STATE_PREMATCH);
	}
	public override void Refresh(object refreshData)
	{
		// After the base refresh the panel is recentred.
		base.Refresh(refreshData);
		base.transform.localPosition = Vector3.zero;
	}
}
