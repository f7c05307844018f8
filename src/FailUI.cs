/*
 * MonoBehaviour with two buttons: back asks GameFacadeManager.nextPage for the CarPort state and
 * next asks it for the Matching state.
 */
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
		GameFacadeManager.Instance.nextPage( GameState.CarPort );		
	}

	public void nextBtnDown( GameObject go )
	{
		GameFacadeManager.Instance.nextPage( GameState.Matching );
	}
}
