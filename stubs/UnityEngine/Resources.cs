// Stands in for Unity's engine: UnityEngine.Resources, loading from World.ResourcesPath: X.json/X.txt give a
// TextAsset, X.prefab a view (DESIGN.md "Views") built into a prefab kept outside the scene; no file gives null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		// Reference fields a view sets to null ("values": {"field": null}, Unity's None): binding leaves them.
		static readonly HashSet<(Component, string)> none = new HashSet<(Component, string)>();
		// Reference fields a view points at another object of the view by path, set once the whole view is built.
		static readonly List<(Component c, FieldInfo f, string path)> refs = new List<(Component, FieldInfo, string)>();

		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset))
				return asset;
			string file = Path.Combine(World.ResourcesPath, path);
			if (File.Exists(file + ".prefab"))
				asset = LoadView(file + ".prefab");
			else if (File.Exists(file + ".json") || File.Exists(file + ".txt"))
			{
				TextAsset text = new TextAsset();
				text.name = Path.GetFileName(path);
				text.content = File.ReadAllText(File.Exists(file + ".json") ? file + ".json" : file + ".txt");
				asset = text;
			}
			if (asset != null)
				loaded[path] = asset;
			return asset;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.done = true;
			return op;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
		}

		internal static void Clear()
		{
			loaded.Clear();
		}

		// Views: {"name", "tag", "layer", "components": [type names], "arrays": {field: n}, "values": {field: value},
		// "children": [...], "active": false}. "values" holds inspector values (numbers, strings, bools, enum names) of the components' fields;
		// for a reference field, a string is the path of the object it refers to inside the view ("" = the view's root).
		static GameObject LoadView(string file)
		{
			Dictionary<GameObject, Dictionary<string, string[]>> arrays = new Dictionary<GameObject, Dictionary<string, string[]>>();
			GameObject root;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
				root = Build(doc.RootElement, null, Path.GetFileNameWithoutExtension(file), arrays);
			foreach ((Component c, FieldInfo f, string path) in refs)
			{
				Transform t = path == "" ? root.transform : root.transform.Find(path);
				f.SetValue(c, f.FieldType == typeof(GameObject) ? t.gameObject : f.FieldType == typeof(Transform) ? (object)t : t.gameObject.GetComponent(f.FieldType));
			}
			refs.Clear();
			List<Component> pending = new List<Component>();
			Gather(root, pending);
			for (int i = 0; i < pending.Count; i++)
				Bind(pending[i], arrays, pending);
			none.Clear();
			return root;
		}

		static GameObject Build(JsonElement node, Transform parent, string defaultName, Dictionary<GameObject, Dictionary<string, string[]>> arrays)
		{
			JsonElement v;
			GameObject go = new GameObject(node.TryGetProperty("name", out v) ? v.GetString() : defaultName, true, parent);
			if (node.TryGetProperty("tag", out v))
				go.tag = v.GetString();
			if (node.TryGetProperty("layer", out v))
				go.layer = v.ValueKind == JsonValueKind.Number ? v.GetInt32() : LayerMask.NameToLayer(v.GetString());
			if (node.TryGetProperty("components", out v))
				foreach (JsonElement c in v.EnumerateArray())
					go.AddComponent(FindType(c.GetString()));
			if (node.TryGetProperty("values", out v))
				foreach (JsonProperty p in v.EnumerateObject())
					SetValue(go, p.Name, p.Value);
			if (node.TryGetProperty("arrays", out v))
			{
				arrays[go] = new Dictionary<string, string[]>();
				foreach (JsonProperty p in v.EnumerateObject())
					arrays[go][p.Name] = ElementNames(p.Name, p.Value);
			}
			if (node.TryGetProperty("children", out v))
				foreach (JsonElement c in v.EnumerateArray())
					Build(c, go.transform, "GameObject", arrays);
			// "active": false = saved inactive in the prefab (shown later by the code).
			if (node.TryGetProperty("active", out v) && !v.GetBoolean())
				go.SetActive(false);
			return go;
		}

		static void SetValue(GameObject go, string field, JsonElement value)
		{
			foreach (Component c in go.comps)
			{
				FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (f == null)
					continue;
				if (value.ValueKind == JsonValueKind.Null)
				{
					f.SetValue(c, null);
					none.Add((c, field));
					return;
				}
				if (IsReference(f.FieldType))
				{
					refs.Add((c, f, value.GetString()));
					return;
				}
				object v = f.FieldType.IsEnum ? Enum.Parse(f.FieldType, value.GetString())
					: value.ValueKind == JsonValueKind.String ? value.GetString()
					: value.ValueKind == JsonValueKind.Number ? Convert.ChangeType(value.GetDouble(), f.FieldType)
					: (object)value.GetBoolean();
				f.SetValue(c, v);
				return;
			}
			throw new InvalidOperationException("View sets an unknown field: " + go.name + "." + field);
		}

		// A component type by name in any loaded assembly (the game's scripts, or the stand-ins).
		static Type FindType(string name)
		{
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = asm.GetType(name) ?? asm.GetType("UnityEngine." + name);
				if (t != null && typeof(Component).IsAssignableFrom(t))
					return t;
			}
			throw new InvalidOperationException("View names an unknown component type: " + name);
		}

		static void Gather(GameObject go, List<Component> list)
		{
			list.AddRange(go.comps);
			foreach (Transform child in go.transform.children)
				Gather(child.gameObject, list);
		}

		// Inspector fields (public, of the game's scripts) that refer to a GameObject, Transform or Component and are
		// still null: bound to the descendant of the field's name, created as a child if absent and given the
		// component; an array gets "arrays" children <field>0..N-1. A type already on this object or an ancestor
		// binds that one.
		static void Bind(Component c, Dictionary<GameObject, Dictionary<string, string[]>> arrays, List<Component> pending)
		{
			if (!(c is MonoBehaviour))
				return;
			GameObject go = c.gameObject;
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				if (t.Assembly == typeof(Object).Assembly)
					continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || none.Contains((c, f.Name)))
						continue;
					System.Collections.IList list = f.GetValue(c) as System.Collections.IList;
					if (list != null && list.Count == 0 && f.FieldType.IsGenericType && IsReference(f.FieldType.GetGenericArguments()[0]))
					{
						foreach (string name in ElementNames(arrays, go, f.Name))
							list.Add(Target(go, name, f.FieldType.GetGenericArguments()[0], pending));
						continue;
					}
					if (f.GetValue(c) != null)
						continue;
					if (IsReference(f.FieldType))
					{
						Component carrier = Carrier(go, f.Name, f.FieldType);
						f.SetValue(c, carrier != null ? (object)carrier : Target(go, f.Name, f.FieldType, pending));
					}
					else if (f.FieldType.IsArray && IsReference(f.FieldType.GetElementType()))
					{
						string[] names = ElementNames(arrays, go, f.Name);
						Array a = Array.CreateInstance(f.FieldType.GetElementType(), names.Length);
						for (int i = 0; i < names.Length; i++)
							a.SetValue(Target(go, names[i], f.FieldType.GetElementType(), pending), i);
						f.SetValue(c, a);
					}
				}
			}
		}

		// An "arrays" entry: a count n (elements are the children <field>0..n-1) or the list of the elements' child names.
		static string[] ElementNames(string field, JsonElement value)
		{
			if (value.ValueKind == JsonValueKind.Array)
			{
				List<string> names = new List<string>();
				foreach (JsonElement e in value.EnumerateArray())
					names.Add(e.GetString());
				return names.ToArray();
			}
			string[] numbered = new string[value.GetInt32()];
			for (int i = 0; i < numbered.Length; i++)
				numbered[i] = field + i;
			return numbered;
		}

		static string[] ElementNames(Dictionary<GameObject, Dictionary<string, string[]>> arrays, GameObject go, string field)
		{
			Dictionary<string, string[]> names;
			return arrays.TryGetValue(go, out names) && names.ContainsKey(field) ? names[field] : new string[0];
		}

		static bool IsReference(Type type)
		{
			return type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
		}

		static Component Carrier(GameObject go, string name, Type type)
		{
			if (type == typeof(GameObject) || type == typeof(Transform))
				return null;
			if (FindChild(go, name) != null)
				return null;
			for (Transform t = go.transform; t != null; t = t.parentT)
			{
				Component c = t.gameObject.GetComponent(type);
				if (c != null)
					return c;
			}
			return null;
		}

		static object Target(GameObject go, string name, Type type, List<Component> pending)
		{
			GameObject child = FindChild(go, name);
			if (child == null)
				child = new GameObject(name, true, go.transform);
			if (type == typeof(GameObject))
				return child;
			if (type == typeof(Transform))
				return child.transform;
			Component c = child.GetComponent(type);
			if (c == null && !type.IsAbstract)
			{
				int before = child.comps.Count;
				c = child.AddComponent(type);
				for (int i = before; i < child.comps.Count; i++)
					pending.Add(child.comps[i]);
			}
			return c;
		}

		// The first descendant of that name, breadth first.
		static GameObject FindChild(GameObject go, string name)
		{
			Queue<Transform> queue = new Queue<Transform>(go.transform.children);
			while (queue.Count > 0)
			{
				Transform t = queue.Dequeue();
				if (t.name == name)
					return t.gameObject;
				foreach (Transform child in t.children)
					queue.Enqueue(child);
			}
			return null;
		}
	}
}
