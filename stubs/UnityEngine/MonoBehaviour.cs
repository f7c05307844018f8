// Stands in for Unity's engine: UnityEngine.MonoBehaviour, the base of the game's scripts: coroutines, Invoke and
// print. World calls Awake/OnEnable/Start/FixedUpdate/Update/LateUpdate/OnDisable/OnDestroy by name, as Unity does.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool live;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return World.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = value != null ? World.FindMethod(GetType(), methodName, 1) : null;
			object[] args = m != null ? new object[] { value } : null;
			if (m == null)
				m = World.FindMethod(GetType(), methodName, 0);
			IEnumerator routine = m != null ? World.Call(this, m, args) as IEnumerator : null;
			if (routine == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return World.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			World.StopCoroutines(this, methodName);
		}

		public void Invoke(string methodName, float time)
		{
			World.AddInvoke(this, methodName, time);
		}

		public void CancelInvoke()
		{
			World.CancelInvokes(this);
		}

		public void CancelInvoke(string methodName)
		{
			World.CancelInvokes(this, methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
