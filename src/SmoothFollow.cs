using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	public Transform target;
	private Vector3 pos;
	public float offsetX;
	public float offsetY;
	public float offsetZ;
	private Vector3 offset;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(!target)
		{
			return;
		}
		// There is no smoothing. The object snaps to the target plus a world-space offset, and
		// LateUpdate runs after targets move.
		offset = new Vector3(offsetX,offsetY,offsetZ);
		pos = target.position+offset;
		transform.position = pos;
		transform.LookAt(target);
	}
}
