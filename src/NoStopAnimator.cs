/*
 * Advances its ParticleSystem by hand each frame by the unscaled real time since the last frame,
 * so the effect keeps moving when Time.timeScale is zero.
 */
using UnityEngine;
public class NoStopAnimator : MonoBehaviour
{
	private double lastTime;
	private ParticleSystem particle;
	private void Awake()
	{
		this.particle = base.GetComponent<ParticleSystem>();
	}
	private void Start()
	{
		this.lastTime = Time.realtimeSinceStartup;
	}
	private void Update()
	{
		float t = Time.realtimeSinceStartup - (float)this.lastTime;
		this.particle.Simulate(t, true, false);
		this.lastTime = Time.realtimeSinceStartup;
	}
}
