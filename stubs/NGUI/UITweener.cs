// Stands in for NGUI's UITweener, TweenPosition, TweenScale and TweenAlpha: a tween runs from 'from' to 'to' over
// 'duration' seconds of game time while enabled, as in NGUI; Begin sets the end value at once.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseInOut
	}

	public Method method = Method.Linear;
	public float duration = 1f;

	float mFactor;

	// Plays once: at the end the tween holds its end value and disables itself.
	void Update()
	{
		mFactor += (duration > 0f ? 1f / duration : 1000f) * Time.deltaTime;
		if (mFactor > 1f)
			Finish();
		else
			Sample(mFactor);
	}

	public void Sample(float factor)
	{
		float val = Mathf.Clamp01(factor);
		if (method == Method.EaseInOut)
		{
			const float pi2 = Mathf.PI * 2f;
			val = val - Mathf.Sin(val * pi2) / pi2;
		}
		OnUpdate(val);
	}

	public void PlayForward()
	{
		enabled = true;
		Update();
	}

	// Back to the start value.
	public void ResetToBeginning()
	{
		mFactor = 0f;
		Sample(mFactor);
	}

	protected abstract void OnUpdate(float factor);

	// The tween of that type on the object (added if missing), aimed at its end value, which is applied at once.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		comp.duration = duration;
		return comp;
	}

	// Lands on the end value at once; the tween is then done.
	protected void Finish()
	{
		mFactor = 1f;
		Sample(1f);
		enabled = false;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = from * (1f - factor) + to * factor;
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		comp.Finish();
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = from * (1f - factor) + to * factor;
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
		comp.from = go.transform.localScale;
		comp.to = scale;
		comp.Finish();
		return comp;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect != null)
			rect.alpha = Mathf.Lerp(from, to, factor);
	}
}
