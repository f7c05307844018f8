/*
 * In play mode, draws a small cyan wire sphere here when the parent's AIDriverController has
 * displayDebugInfo set.
 */
using UnityEngine;

public class ViewPointBehaviour : MonoBehaviour
{
	private AIDriverController aiDriverController;

    public void OnDrawGizmos()
    {
		if(Application.isPlaying) {
			AIDriverController k = gameObject.transform.parent.GetComponent<AIDriverController>();
			if(k != null && k.displayDebugInfo) {
				Gizmos.color = Color.cyan;
				Gizmos.DrawWireSphere(gameObject.transform.position, 0.1f);
			}
		}
    }
}
