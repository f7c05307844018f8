/*
 * Popup with close and confirm buttons; Start calls Refresh(null) at once.
 */
using UnityEngine;

public class ColdPayUI : UIBase {

	public UIButton closeBtn;
	public UIButton confirmBtn;
	public UISprite[] sp;

	void Start () {
		Refresh ( null );
	}

	void Update () {
	}
}
