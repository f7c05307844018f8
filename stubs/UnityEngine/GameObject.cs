// Stands in for Unity's engine: UnityEngine.GameObject, a scene object with a Transform and components: tag, layer,
// SetActive, AddComponent/GetComponent(s), the active-only finds, SendMessage by method name (any access level)
// and the legacy shortcuts renderer/animation.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool prefab;
		internal bool keepOnLoad;
		bool isActive = true;
		readonly Transform trans;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false, null)
		{
		}

		// A prefab object (from a view) is kept out of the scene: not updated, not found.
		internal GameObject(string name, bool prefab, Transform parent)
		{
			this.name = name;
			this.prefab = prefab;
			trans = new Transform();
			trans.owner = this;
			comps.Add(trans);
			if (parent != null)
			{
				trans.parentT = parent;
				parent.children.Add(trans);
			}
			else if (!prefab)
				World.roots.Add(this);
		}

		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when a tag not defined in the project
		/// is set.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public int layer { get; set; }

		public Transform transform { get { return trans; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return isActive; } }

		public bool activeInHierarchy
		{
			get { return isActive && (trans.parentT == null || trans.parentT.gameObject.activeInHierarchy); }
		}

		internal void SetActiveSilently(bool value)
		{
			isActive = value;
		}

		public void SetActive(bool value)
		{
			if (isActive == value)
				return;
			isActive = value;
			World.RefreshTree(this);
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (req.m_Type0 != null && GetComponent(req.m_Type0) == null)
					AddComponent(req.m_Type0);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			if (c is MonoBehaviour)
				World.Refresh((MonoBehaviour)c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			comps.Add(c);
			if (c is MonoBehaviour)
				World.behaviours.Add((MonoBehaviour)c);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in comps)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in comps)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		// Unity 4: this object and its children, active ones only.
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default(T);
			List<T> found = new List<T>();
			Collect(this, found, true);
			return found.Count > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			if (activeInHierarchy)
				Collect(this, found, false);
			return found.ToArray();
		}

		static bool Collect<T>(GameObject go, List<T> found, bool first)
		{
			foreach (Component c in go.comps)
				if (c is T)
				{
					found.Add((T)(object)c);
					if (first)
						return true;
				}
			foreach (Transform child in go.trans.children)
				if (child.gameObject.isActive && Collect(child.gameObject, found, first))
					return true;
			return false;
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		// Calls the method on every MonoBehaviour of this object; one taking the value, or one taking nothing.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (destroyed || !activeInHierarchy)
				return;
			bool received = false;
			foreach (Component c in comps.ToArray())
			{
				if (!(c is MonoBehaviour))
					continue;
				MethodInfo m1 = World.FindMethod(c.GetType(), methodName, 1);
				MethodInfo m0 = World.FindMethod(c.GetType(), methodName, 0);
				bool fits = m1 != null && (value == null ? !m1.GetParameters()[0].ParameterType.IsValueType : m1.GetParameters()[0].ParameterType.IsInstanceOfType(value));
				if (fits && (value != null || m0 == null))
					World.Call(c, m1, new object[] { value });
				else if (m0 != null)
					World.Call(c, m0, null);
				else
					continue;
				received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return World.Find(name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>
		/// An undefined tag simply finds nothing here; Unity throws for a tag not defined in the
		/// project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject root in World.roots.ToArray())
				World.Collect(root, typeof(GameObject), found, false);
			List<GameObject> tagged = new List<GameObject>();
			foreach (Object o in found)
				if (((GameObject)o).tag == tag)
					tagged.Add((GameObject)o);
			return tagged.ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public Animation animation { get { return GetComponent<Animation>(); } }
	}
}
