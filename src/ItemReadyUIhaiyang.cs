/*
 * Pre-race popup: the back button closes it through Exit, and the start button asks
 * GameFacadeManager to enter a match with both arguments set to -1.
 */
using UnityEngine;

public class ItemReadyUIhaiyang : PopBase {

    public ItemReadyPane[] itemReadyPane;
    public UILabel saishiL;
    public UIButton backBtn;
    public UIButton startBtn;

	// Use this for initialization
	void Start () {
        UIEventListener.Get(backBtn.gameObject).onClick = backDown;
        UIEventListener.Get(startBtn.gameObject).onClick = startDown;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void backDown(GameObject go)
    {
        Exit();
    }

    public void startDown(GameObject go)
    {
        GameFacadeManager.Instance.enterMatch(-1,-1);
    }


}
