// Stands in for Unity's engine: UnityEngine.Object, the base of everything in a scene (name, Destroy, Instantiate,
// DontDestroyOnLoad, FindObjectsOfType, and a destroyed object comparing equal to null).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		// Unity destroys at the end of the frame; until then the object still answers.
		public static void Destroy(Object obj)
		{
			if (obj != null)
				World.QueueDestroy(obj);
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			Component c = original as Component;
			if (c != null)
				go = c.gameObject;
			if (go == null)
				throw new ArgumentException("The Object you want to instantiate is null or not a GameObject/Component.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = World.Clone(go, go.name + "(Clone)", map);
			return c != null ? map[c] : clone;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (target is Component)
				go = ((Component)target).gameObject;
			if (go != null)
				go.transform.root.gameObject.keepOnLoad = true;
		}

		// Components (or GameObjects) of active scene objects; the array has the asked element type, as Unity's.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject root in World.Roots)
				World.Collect(root, type, found, false);
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			if (xn || yn)
				return xn && yn;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static implicit operator bool(Object exists)
		{
			return !IsNull(exists);
		}

		public override bool Equals(object other)
		{
			return other is Object ? this == (Object)other : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}
	}
}
