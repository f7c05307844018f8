/*
 * Draws lines joining child positions in hierarchy order, skipping index 0, which is this object
 * itself.
 */
using UnityEngine;

public class ShowWayLines : MonoBehaviour
{
	public bool show;
	public Color color = Color.magenta;

	public void OnDrawGizmos() {
		if(!Application.isPlaying ||show) {
			Transform[] ts = this.GetComponentsInChildren<Transform>();
			Vector3 lastPos = Vector3.zero;
			for(int i = 1; i < ts.Length; ++i) {
				Transform pos = ts[i];
				// A position at the world origin counts as unset, so no line starts from it.
				if(lastPos != Vector3.zero) {
					Debug.DrawLine(lastPos, pos.position, color);
				}
				lastPos = pos.position;
			}
		}
	}
}
