using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Boots the game as the start does and plays command lines through the start's own command path.</summary>
static class Play
{
	public static string Boot()
	{
		ResetStatics();
		global::Boot.Start(new BootOptions());
		return Do("wait 1");
	}

	/// <summary>Quits and starts the game again on the saved values (PlayerPrefs go through a file, as on a device).</summary>
	public static string Restart()
	{
		string file = Path.Combine(Path.GetTempPath(), "play-" + Environment.ProcessId + ".prefs");
		if (PlayerPrefs.FilePath != file)
		{
			List<KeyValuePair<string, object>> kept = PlayerPrefs.All.ToList();
			File.Delete(file);
			PlayerPrefs.FilePath = file;
			foreach (KeyValuePair<string, object> kv in kept)
			{
				if (kv.Value is int)
					PlayerPrefs.SetInt(kv.Key, (int)kv.Value);
				else if (kv.Value is float)
					PlayerPrefs.SetFloat(kv.Key, (float)kv.Value);
				else
					PlayerPrefs.SetString(kv.Key, (string)kv.Value);
			}
		}
		ResetStatics();
		global::Boot.Start(new BootOptions { PrefsFile = file });
		return Do("wait 1");
	}

	static Dictionary<FieldInfo, object> statics;

	/// <summary>The game's static fields as a new process has them: every test, like every start of the program, begins afresh.</summary>
	static void ResetStatics()
	{
		if (statics == null)
			statics = typeof(ConfigManager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => Fresh(f.GetValue(null)));
		foreach (KeyValuePair<FieldInfo, object> kv in statics)
			kv.Key.SetValue(null, Fresh(kv.Value));
		AndroidJavaObject.BillingPaid = false;
	}

	static object Fresh(object value)
	{
		if (value is Array)
			return ((Array)value).Clone();
		if (value is System.Collections.ICollection && ((System.Collections.ICollection)value).Count == 0)
			return Activator.CreateInstance(value.GetType());
		return value;
	}

	public static string Do(params string[] lines)
	{
		StringBuilder output = new StringBuilder();
		foreach (string line in lines)
			output.AppendLine(Commands.Run(line));
		return output.ToString();
	}

	/// <summary>The lines of `show` that start with the given prefix, e.g. "pages:" or "buttons:".</summary>
	public static string Show(string prefix)
	{
		return string.Join("\n", Commands.Run("show").Split('\n').Where(l => l.StartsWith(prefix)));
	}
}
