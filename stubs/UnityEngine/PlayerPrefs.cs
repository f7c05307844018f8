// Stands in for Unity's engine: UnityEngine.PlayerPrefs, saved values in a dictionary; FilePath (stand-in-only)
// names the file that setting it loads and Save() writes (null: no file, as in tests).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(System.StringComparer.Ordinal);
		static string filePath;

		public static string FilePath
		{
			get { return filePath; }
			set
			{
				filePath = value;
				values.Clear();
				if (value == null || !File.Exists(value))
					return;
				using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(value)))
				{
					foreach (JsonProperty p in doc.RootElement.GetProperty("ints").EnumerateObject())
						values[p.Name] = p.Value.GetInt32();
					foreach (JsonProperty p in doc.RootElement.GetProperty("floats").EnumerateObject())
						values[p.Name] = p.Value.GetSingle();
					foreach (JsonProperty p in doc.RootElement.GetProperty("strings").EnumerateObject())
						values[p.Name] = p.Value.GetString();
				}
			}
		}

		// Stand-in-only: every saved value (int, float or string) in key order, for the host's prefs command.
		public static IReadOnlyDictionary<string, object> All { get { return values; } }

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		/// <summary>
		/// With no FilePath set this writes nothing, while Unity's Save writes the values to the
		/// platform's preference storage.
		/// </summary>
		public static void Save()
		{
			if (filePath == null)
				return;
			Dictionary<string, Dictionary<string, object>> doc = new Dictionary<string, Dictionary<string, object>>();
			doc["ints"] = new Dictionary<string, object>();
			doc["floats"] = new Dictionary<string, object>();
			doc["strings"] = new Dictionary<string, object>();
			foreach (KeyValuePair<string, object> kv in values)
				doc[kv.Value is int ? "ints" : kv.Value is float ? "floats" : "strings"][kv.Key] = kv.Value;
			File.WriteAllText(filePath, JsonSerializer.Serialize(doc, new JsonSerializerOptions { WriteIndented = true }));
		}

		internal static void Clear()
		{
			values.Clear();
		}
	}
}
