using UnityEngine;
/// <summary>
/// Pause dialog; confirm leaves or restarts the match, cancel resumes it.
/// </summary>
public class zhanting : PopBase
{
	public UIButton qdtn;
	public UIButton qxtn;
	/// <summary>
	/// Field initialiser runs at construction, so the match UI must already be registered then.
	/// </summary>
	private NewMatchUI matchUI = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
	private void Start()
	{
		UIEventListener.Get(this.qdtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.qdDown);
		UIEventListener.Get(this.qxtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.qxDown);
	}
	public void qdDown(GameObject go)
	{
		GameFacadeManager.mod.canWatch = true;
		// Time scale is restored before leaving so the next scene does not start frozen.
		Time.timeScale = 1f;
		// Ranked matches go back to the ranked screen; others re-enter the current level.
		if (MatchManager.matchType == MatchType.JINJI_MATCH)
		{
			GameFacadeManager.mod.backJ();
		}
		else
		{
			GameFacadeManager.mod.reEnter(ConfigManager.GetInstance().curOpenLevelId, -1);
		}
	}
	public void qxDown(GameObject go)
	{
		this.Exit();
		GameFacadeManager.mod.canWatch = false;
		MatchControllderBase.ins.isWatch = false;
		// Cancel returns the match to the pre-match state with watch mode off.
		MatchControllderBase.ins.enterState(MatchState.MATCH_STATE_PREMATCH);
	}
	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		base.transform.localPosition = Vector3.zero;
	}
}
