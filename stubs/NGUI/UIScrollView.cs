// Stands in for NGUI's UIScrollView: moves its content. No widget here has a size, so the content's scroll range is
// empty and every drag amount puts the content back where it started.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	Vector3 mStartPosition;
	bool mStarted;

	void Awake()
	{
		mStartPosition = transform.localPosition;
		mStarted = true;
	}

	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition = transform.localPosition + relative;
	}

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		if (mStarted)
			transform.localPosition = mStartPosition;
	}
}
