using UnityEngine;

public class FailUI : MonoBehaviour {

	public UIButton backBtn;
	public UIButton nextBtn;

	void Start () {
		UIEventListener.Get( backBtn.gameObject ).onClick = this.backBtnDown;
		UIEventListener.Get( nextBtn.gameObject ).onClick = this.nextBtnDown;
	}

	public void backBtnDown( GameObject go )
	{
		StateManager.GetInstance().GotoState( StateManager.StateValue.CarPort, null );		
	}

	public void nextBtnDown( GameObject go )
	{
		StateManager.GetInstance().GotoState( StateManager.StateValue.Matching, null );
	}
}
