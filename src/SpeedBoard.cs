/*
 * Acts as a boost pad. Type 1 gives any Player or AI car entering it an N2O boost, and for the
 * player also plays a sound and raises daily and total pad counters. Type 2 also launches a jump
 * using this pad's jump values.
 */
using UnityEngine;

public class SpeedBoard : MonoBehaviour
{
    NewMatchUI mUI;
    CarBase ai;
    public int type = 1;
    public float jumpSpeed = 2f;    
    public float gravityJump = -5f;
    // Use this for initialization
    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
		// Any other type value does nothing.
		if (type == 1) {
			if (other.transform.root.tag == "Player" || other.transform.root.tag == "AI") {
				ai = other.transform.root.GetComponent<CarBase> ();
				ai.applyN2O (1.5f, 1.6f);
				if (other.transform.root.tag == "Player") {
					SoundController.instance.PlayEffectSound ("acceleration-edit01", false, 100f, false, true);
					ConfigManager.GetInstance().finishSpeedBoardDayNum++;
					ConfigManager.GetInstance().finishSpeedBoardHistoryNum++;
				}
			}
		} else if (type == 2) {
			if (other.transform.root.tag == "Player" || other.transform.root.tag == "AI") {
				CarBase ai = other.transform.root.GetComponent<CarBase> ();
                // These are set before startJump so the jump uses this pad's values.
                ai.recovryFlyTime = jumpSpeed;
                ai.fallForce = gravityJump;
                ai.startJump();   
				ai.applyN2O (1.5f, 1.6f);
			}
		}
    }

    // Update is called once per frame
    void Update()
    {

    }
}
