/*
 * Ends a camera animation on a click, a touch or regained focus. It closes the loading screen,
 * moves the match to the ready countdown and destroys the parent object.
 */
using UnityEngine;

public class CameraAniManager : MonoBehaviour {

	public bool isCall=false;  //是否被销毁标志
	private Camera cameAnim;
	private int i=10;
	
    void Start()
    {
		cameAnim=GetComponent<Camera>();
    }

    void LateUpdate()
    {

        if (Input.GetMouseButtonDown(0) || Input.touchCount > 0)
        {
            DestroyCameara();
			Loading.Instance.close();
        }  
     }

	
	public void OnApplicationFocus(bool focus){
		
		if(focus)
		{
			DestroyCameara();
		}else{
			
		}
	}

	public void DestroyCameara()
	{
		// isCall keeps the teardown from running twice, because LateUpdate and focus events can
		// both call it.
		if (!isCall)
        {
            Loading.Instance.close();
			isCall=true;
			cameAnim.gameObject.SetActive(false);
            MatchControllderBase.currentMatchController.ChangeState(MatchState.MATCH_STATE_READY_COUNTDOWN);
			Destroy(gameObject.transform.parent.gameObject);
		}
	}


}
