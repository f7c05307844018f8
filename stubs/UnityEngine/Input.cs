// Stands in for Unity's engine: UnityEngine.Input, filled by the host or a test through the stand-in-only setters.
// A key or mouse button set down counts for the next frame only; axes, tilt, touches and the mouse position hold.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static HashSet<KeyCode> nextDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Vector3 tilt;
		static Touch[] touchList = new Touch[0];
		static Vector3 mouse;
		static bool nextMouseDown, nextMouseUp, mouseDown, mouseUp;

		public static bool GetKey(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		public static Vector3 acceleration { get { return tilt; } }

		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }

		public static int touchCount { get { return touchList.Length; } }

		public static Vector3 mousePosition { get { return mouse; } }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}

		public static void SetKeyDown(KeyCode key)
		{
			nextDown.Add(key);
		}

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static void SetAcceleration(Vector3 value)
		{
			tilt = value;
		}

		public static void SetTouches(Touch[] value)
		{
			touchList = value ?? new Touch[0];
		}

		// The left button (0): where the mouse is, and whether it goes down or up in the next frame.
		public static void SetMouse(Vector3 position, bool buttonDown, bool buttonUp)
		{
			mouse = position;
			nextMouseDown = buttonDown;
			nextMouseUp = buttonUp;
		}

		internal static void NextFrame()
		{
			HashSet<KeyCode> last = down;
			down = nextDown;
			nextDown = last;
			nextDown.Clear();
			mouseDown = nextMouseDown;
			mouseUp = nextMouseUp;
			nextMouseDown = nextMouseUp = false;
		}

		internal static void Clear()
		{
			nextDown.Clear();
			down.Clear();
			axes.Clear();
			tilt = Vector3.zero;
			touchList = new Touch[0];
			mouse = Vector3.zero;
			nextMouseDown = nextMouseUp = mouseDown = mouseUp = false;
		}
	}
}
