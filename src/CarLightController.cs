/*
 * Fades the particle lights under this object by viewing angle: Start caches each particle
 * renderer's material and tint colour, and Update sets the tint alpha from the horizontal angle
 * between camera and object forward.
 */
using UnityEngine;

public class CarLightController : MonoBehaviour {
	public Material[] mats;
	public Color[] colors;
	
	private Transform myTran;
	private Transform cameraTr;
	// Use this for initialization
	void Start () {
		ParticleSystemRenderer[] rs = this.GetComponentsInChildren<ParticleSystemRenderer>();
		mats = new Material[rs.Length];
		colors = new Color[rs.Length];
		for(int i =0;i<rs.Length;i++)
		{
			mats[i] = rs[i].material;
			colors[i] = mats[i].GetColor("_TintColor");
		}
		myTran = transform;
		cameraTr = Camera.main.transform;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 cameraForward = cameraTr.forward;
		cameraForward.y = 0;
		Vector3 forward = myTran.forward;
		forward.y = 0;
		float delta = Vector3.Angle(cameraForward.normalized,forward.normalized);
		// Zero up to 50 degrees, then linear: at 140 degrees alpha is 0.8 * 90 / 180 = 0.4,
		// reaching about 0.58 at 180.
		float alpha = Mathf.Lerp(0,0.8f,(Mathf.Max(delta,50)-50)/180);
		for(int i=0;i<mats.Length;i++)
		{
			colors[i].a = alpha;
			mats[i].SetColor("_TintColor",colors[i]);
		}
	}
}
