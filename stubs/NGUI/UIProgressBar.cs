// Stands in for NGUI's UIProgressBar: holds its value (0..1, as in NGUI); nothing is drawn.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
