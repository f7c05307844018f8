// Stands in for NGUI's UIButton: whether the button takes clicks (the start does not click a disabled one).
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
