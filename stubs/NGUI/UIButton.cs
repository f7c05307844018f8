// Stands in for NGUI's UIButton: whether the button takes clicks (a disabled button ignores them, see UIEventListener).
using UnityEngine;

public class UIButton : MonoBehaviour
{
	bool mIsEnabled = true;

	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set { mIsEnabled = value; }
	}
}
