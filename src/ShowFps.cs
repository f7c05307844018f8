/*
 * Frame-rate label. Frames are counted until more than updateInterval seconds of real time pass,
 * then the rate is recomputed. The label shows the latest rate with two decimals every frame.
 */
using UnityEngine;

public class ShowFps : MonoBehaviour
{
	private double lastInterval;

	private int frames;

	private float currFPS;

	public UILabel fpsLab;

	public float updateInterval = 0.5f;

	public ShowFps()
	{
	}

	private void Start()
	{
		this.lastInterval = Time.realtimeSinceStartup;
		this.frames = 0;
	}

	private void Update()
	{
		this.frames++;
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		if (realtimeSinceStartup > this.lastInterval + this.updateInterval)
		{
			// For example, 31 frames over 0.52 s gives 59.62.
			this.currFPS = (float)(this.frames / (realtimeSinceStartup - this.lastInterval));
			this.frames = 0;
			this.lastInterval = realtimeSinceStartup;
		}
		this.fpsLab.text = this.currFPS.ToString("f2");
	}
}
