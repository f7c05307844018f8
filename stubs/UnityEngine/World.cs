// Stands in for Unity's engine: the player loop (stand-in-only API). Step(dt) runs one frame in Unity's order:
// Start, FixedUpdate (0.02 s steps), Update, Invoke, coroutines, LateUpdate, WaitForEndOfFrame, Destroy, level load.
// It also keeps the scene (roots, behaviours), clones trees for Instantiate and delivers trigger reports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class World
	{
		const float FixedStep = 0.02f;

		class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public float time;
		}

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<(string level, AsyncOperation op)> loads = new List<(string, AsyncOperation)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		// The contacts reported since the last frame ended: trigger object, collider that entered it.
		internal static readonly List<(GameObject trigger, Collider other)> contacts = new List<(GameObject, Collider)>();
		static int frame;
		static int phase;
		static float fixedTime;

		// Folder that stands in for the Resources folders (views, config tables).
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

		// Errors logged by the game or by the engine (exceptions thrown by scripts are caught and logged, as Unity does).
		public static readonly List<string> Errors = new List<string>();

		public static GameObject[] Roots { get { return roots.ToArray(); } }

		public static void Step(float dt)
		{
			frame++;
			Input.NextFrame();
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			// Here realtimeSinceStartup advances only by the dt given to Step, so it is simulated
			// time that ignores timeScale; in Unity it follows the real clock.
			Time.realtimeSinceStartup += dt;

			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.live && !b.started)
				{
					b.started = true;
					MethodInfo start = FindMethod(b.GetType(), "Start", 0);
					IEnumerator routine = start != null ? Call(b, start, null) as IEnumerator : null;
					if (routine != null)
						StartCoroutine(b, routine, null);
				}

			float frameTime = Time.time, frameDelta = Time.deltaTime;
			// Unity caps a frame's fixed steps by Time.maximumDeltaTime, but this loop has no cap,
			// so Step(1f) runs about 50 FixedUpdates (1 / 0.02) in one frame.
			while (fixedTime + FixedStep <= frameTime)
			{
				fixedTime += FixedStep;
				Time.time = fixedTime;
				Time.deltaTime = FixedStep;
				Each("FixedUpdate");
			}
			Time.time = frameTime;
			Time.deltaTime = frameDelta;

			Each("Update");
			foreach (Invocation inv in invokes.ToArray())
				if (invokes.Contains(inv) && Time.time >= inv.time)
				{
					invokes.Remove(inv);
					MethodInfo m = FindMethod(inv.owner.GetType(), inv.methodName, 0);
					if (m != null)
						Call(inv.owner, m, null);
					else
						Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.methodName + " couldn't be called.");
				}
			RunCoroutines(false);
			Each("LateUpdate");
			RunCoroutines(true);

			while (destroyQueue.Count > 0)
			{
				Object obj = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(obj);
			}
			while (loads.Count > 0)
			{
				(string level, AsyncOperation op) = loads[0];
				loads.RemoveAt(0);
				LoadLevel(level);
				op.done = true;
			}
			contacts.Clear();
		}

		// Everything goes: scene, pending work, PlayerPrefs in memory, Input, Time, loaded views.
		public static void Reset()
		{
			foreach (GameObject root in roots.ToArray())
				MarkDestroyed(root);
			roots.Clear();
			foreach (MonoBehaviour b in behaviours)
				b.destroyed = true;
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			loads.Clear();
			contacts.Clear();
			Errors.Clear();
			frame = 0;
			fixedTime = 0f;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.realtimeSinceStartup = 0f;
			Time.timeScale = 1f;
			Input.Clear();
			PlayerPrefs.Clear();
			Resources.Clear();
			Application.Clear();
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.comps)
				c.destroyed = true;
			foreach (Transform child in go.transform.children)
				MarkDestroyed(child.gameObject);
		}

		// b's collider entered a's trigger: OnTriggerEnter(Collider) on a's behaviours. The contact holds until the
		// next frame ends, for Physics.OverlapSphere.
		public static void Trigger(GameObject a, GameObject b)
		{
			Collider other = b.GetComponent<Collider>();
			if (other == null)
				other = b.GetComponentInChildren<Collider>();
			// Unity reports a trigger only between objects that already have colliders; here b
			// gets a BoxCollider added when neither it nor its children have one.
			if (other == null)
				other = b.AddComponent<BoxCollider>();
			// As in Unity, a switched-off trigger collider reports nothing.
			Collider own = a.GetComponent<Collider>();
			if (!a.activeInHierarchy || (own != null && !own.enabled))
				return;
			contacts.Add((a, other));
			foreach (Component c in a.comps.ToArray())
			{
				MethodInfo m = c is MonoBehaviour ? FindMethod(c.GetType(), "OnTriggerEnter", 1) : null;
				if (m != null)
					Call(c, m, new object[] { other });
			}
		}

		// The first active scene object with this name, or with this path of names ("a/b", "/root/b").
		public static GameObject Find(string nameOrPath)
		{
			bool rooted = nameOrPath.StartsWith("/");
			string[] parts = nameOrPath.Trim('/').Split('/');
			List<Object> all = new List<Object>();
			foreach (GameObject root in roots.ToArray())
				Collect(root, typeof(GameObject), all, false);
			foreach (Object o in all)
			{
				Transform t = ((GameObject)o).transform;
				int i = parts.Length - 1;
				while (i >= 0 && t != null && t.name == parts[i])
				{
					t = t.parentT;
					i--;
				}
				if (i < 0 && (!rooted || t == null))
					return (GameObject)o;
			}
			return null;
		}

		// Active objects of the tree, depth first: the GameObjects themselves, or their components of a type.
		internal static void Collect(GameObject go, Type type, List<Object> found, bool inactiveToo)
		{
			if (!inactiveToo && !go.activeSelf)
				return;
			if (type == typeof(GameObject))
				found.Add(go);
			else
				foreach (Component c in go.comps)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			foreach (Transform child in go.transform.children.ToArray())
				Collect(child.gameObject, type, found, inactiveToo);
		}

		// A method of the script's own classes (any access level) by name and number of parameters.
		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			(Type, string, int) key = (type, name, args);
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.GetParameters().Length == args)
					{
						found = m;
						break;
					}
			methods[key] = found;
			return found;
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.ToString());
				return null;
			}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!b.live || !b.started)
					continue;
				MethodInfo m = FindMethod(b.GetType(), message, 0);
				if (m != null)
					Call(b, m, null);
			}
		}

		// Awake the first time the object is active in the scene, then OnEnable/OnDisable as it goes on and off.
		// Coroutines stop when the object goes inactive.
		internal static void Refresh(MonoBehaviour b, bool dying = false)
		{
			GameObject go = b.gameObject;
			bool active = !dying && !b.destroyed && !go.prefab && go.activeInHierarchy;
			if (active && !b.awoken)
			{
				b.awoken = true;
				MethodInfo awake = FindMethod(b.GetType(), "Awake", 0);
				if (awake != null)
					Call(b, awake, null);
				active = !b.destroyed && go.activeInHierarchy;
			}
			bool on = active && b.awoken && b.enabled;
			if (on != b.live)
			{
				b.live = on;
				MethodInfo m = FindMethod(b.GetType(), on ? "OnEnable" : "OnDisable", 0);
				if (m != null)
					Call(b, m, null);
			}
			if (!active)
				foreach (Coroutine co in coroutines.ToArray())
					if (co.owner == (object)b)
						Finish(co);
		}

		internal static void RefreshTree(GameObject go)
		{
			List<Object> all = new List<Object>();
			Collect(go, typeof(MonoBehaviour), all, true);
			foreach (Object b in all)
				Refresh((MonoBehaviour)b);
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!destroyQueue.Contains(obj))
				destroyQueue.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed || obj is Transform)
				return;
			List<Object> dying = new List<Object>();
			GameObject go = obj as GameObject;
			if (go != null)
				Collect(go, typeof(MonoBehaviour), dying, true);
			else if (obj is MonoBehaviour)
				dying.Add(obj);
			foreach (Object b in dying)
				Refresh((MonoBehaviour)b, true);
			foreach (Object o in dying)
			{
				MonoBehaviour b = (MonoBehaviour)o;
				MethodInfo m = b.awoken ? FindMethod(b.GetType(), "OnDestroy", 0) : null;
				if (m != null)
					Call(b, m, null);
				behaviours.Remove(b);
			}
			invokes.RemoveAll(inv => dying.Contains(inv.owner));
			if (go != null)
			{
				MarkDestroyed(go);
				foreach (Object o in dying)
					o.destroyed = true;
				if (go.transform.parentT != null)
					go.transform.parentT.children.Remove(go.transform);
				roots.Remove(go);
			}
			else
			{
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.comps.Remove(c);
			}
		}

		// Copies the tree into the scene: objects, components field by field, references inside the tree
		// pointed at the copies. The copy's root keeps the original's world place. wake: Awake/OnEnable now.
		internal static GameObject Clone(GameObject original, string name, Dictionary<Object, Object> map, bool wake = true)
		{
			GameObject clone = CloneTree(original, null, map);
			clone.name = name;
			clone.transform.localPosition = original.transform.position;
			clone.transform.localRotation = original.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			if (wake)
				RefreshTree(clone);
			return clone;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, false, parent);
			go.tag = src.tag;
			go.layer = src.layer;
			go.SetActiveSilently(src.activeSelf);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.comps)
			{
				if (c is Transform)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour)
					((Behaviour)copy).enabledFlag = ((Behaviour)c).enabledFlag;
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children)
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			// Unity's Instantiate copies only serialized fields; here every instance field
			// declared by the component's own classes, public or private, is copied through Remap.
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(dst, Remap(f.GetValue(src), f.GetValue(dst), map));
		}

		// Objects of the tree become their copies; arrays and lists are copied; delegates are not kept (Unity
		// does not serialize them); other objects keep the copy's own fresh instance if its constructor made one.
		static object Remap(object value, object fresh, Dictionary<Object, Object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType)
				return value;
			if (value is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}
			if (value is Delegate)
				return fresh;
			if (value is Array && ((Array)value).Rank == 1)
			{
				Array a = (Array)value;
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					copy.SetValue(RemapElement(a.GetValue(i), map), i);
				return copy;
			}
			if (value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object e in (IList)value)
					copy.Add(RemapElement(e, map));
				return copy;
			}
			return fresh ?? value;
		}

		static object RemapElement(object e, Dictionary<Object, Object> map)
		{
			Object mapped;
			return e is Object && map.TryGetValue((Object)e, out mapped) ? mapped : e;
		}

		internal static AsyncOperation RequestLoad(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			loads.Add((levelName, op));
			return op;
		}

		// Unity's level load: the roots not kept by DontDestroyOnLoad go, the scene view's children come in.
		static void LoadLevel(string levelName)
		{
			foreach (GameObject root in roots.ToArray())
				if (!root.keepOnLoad)
					DestroyNow(root);
			// A level here is not a scene file but an object under "Scenes/" in the Resources
			// folder; each of its children is cloned in as a new root.
			GameObject scene = Resources.Load("Scenes/" + levelName) as GameObject;
			if (scene != null)
			{
				List<GameObject> added = new List<GameObject>();
				foreach (Transform child in scene.transform.children.ToArray())
					added.Add(Clone(child.gameObject, child.name, new Dictionary<Object, Object>(), false));
				foreach (GameObject go in added)
					RefreshTree(go);
			}
			Application.loadedLevelName = levelName;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObject.activeInHierarchy || owner.gameObject.prefab)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.owner = owner;
			co.methodName = methodName;
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner == (object)owner && co.methodName == methodName)
					Finish(co);
		}

		static void Finish(Coroutine co)
		{
			co.done = true;
			coroutines.Remove(co);
		}

		// Runs the routine (and the enumerators it yields) until it waits for something or ends.
		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogError(e.ToString());
					Finish(co);
					return;
				}
				if (co.done)
					return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0)
						Finish(co);
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					co.stack.Push((IEnumerator)y);
					continue;
				}
				co.waitFor = y;
				co.yieldFrame = frame;
				co.yieldPhase = phase;
				if (y is WaitForSeconds)
					co.resumeTime = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			phase++;
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && Ready(co, endOfFrame))
					Advance(co);
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object y = co.waitFor;
			if (y is WaitForEndOfFrame)
				return endOfFrame && co.yieldPhase < phase;
			if (endOfFrame || co.yieldFrame >= frame)
				return false;
			if (y is WaitForSeconds)
				return Time.time >= co.resumeTime;
			if (y is WWW)
				return ((WWW)y).WaitDone();
			if (y is AsyncOperation)
				return ((AsyncOperation)y).isDone;
			if (y is Coroutine)
				return ((Coroutine)y).done;
			return true;
		}

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float time)
		{
			Invocation inv = new Invocation();
			inv.owner = owner;
			inv.methodName = methodName;
			inv.time = Time.time + time;
			invokes.Add(inv);
		}

		internal static void CancelInvokes(MonoBehaviour owner, string methodName = null)
		{
			invokes.RemoveAll(inv => inv.owner == (object)owner && (methodName == null || inv.methodName == methodName));
		}
	}
}
