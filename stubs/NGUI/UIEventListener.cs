// Stands in for NGUI's UIEventListener: the click/press/hover messages a touch sends to an object call the delegates.
// As with NGUI, whose disabled button turns its collider off, an object whose UIButton is disabled gets no events.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public object parameter;

	public VoidDelegate onClick;
	public BoolDelegate onHover;
	public BoolDelegate onPress;

	bool Reachable()
	{
		UIButton button = GetComponent<UIButton>();
		return button == null || button.isEnabled;
	}

	void OnClick()
	{
		if (onClick != null && Reachable())
			onClick(gameObject);
	}

	void OnHover(bool isOver)
	{
		if (onHover != null && Reachable())
			onHover(gameObject, isOver);
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null && Reachable())
			onPress(gameObject, isPressed);
	}

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
			listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
