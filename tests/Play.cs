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

	public static ConfigManager Config
	{
		get { return ConfigManager.GetInstance(); }
	}

	public static MatchControllderBase Match
	{
		get { return MatchControllderBase.currentMatchController; }
	}

	/// <summary>The player's car in a race.</summary>
	public static GameObject Me
	{
		get { return GameObject.Find("Player(Clone)"); }
	}

	/// <summary>The race's AI cars still in it, in spawn order.</summary>
	public static GameObject[] AIs
	{
		get { return GameObject.FindGameObjectsWithTag("AI").Where(a => a.transform.parent == null).ToArray(); }
	}

	/// <summary>A returning player (first start and tutorial done) at the login menu on saved values ("key=number").</summary>
	public static void Returning(params string[] saved)
	{
		Boot();
		PlayerPrefs.SetInt("firstEnterGame", 1);
		PlayerPrefs.SetInt("newHandTaskIndex", 2);
		foreach (string kv in saved)
			PlayerPrefs.SetInt(kv.Split('=')[0], int.Parse(kv.Split('=')[1]));
		Restart();
	}

	/// <summary>That player from the login menu into the car port, today's sign-in claimed.</summary>
	public static void CarPort(params string[] saved)
	{
		Returning(saved);
		Do("click startBtn", "wait 3", "click confirmBtn", "wait 1");
	}

	/// <summary>A race entered as the race preparation page does; a tap skips the intro, then the 3-2-1 runs.</summary>
	public static void Race(int level)
	{
		GameFacadeManager.Instance.enterMatch(level, 0);
		Do("wait 2", "key Mouse0", "wait 4");
	}

	/// <summary>The race preparation page's start; a tap skips the intro, then the 3-2-1 runs.</summary>
	public static void Start()
	{
		Do("click startBtn", "wait 3", "key Mouse0", "wait 4");
	}

	/// <summary>What a physics engine would report: the car's collider entered the trigger.</summary>
	public static void Enter(string trigger, GameObject car)
	{
		World.Trigger(World.Find(trigger), car);
	}

	/// <summary>A car passes the lap gate (the first pass is the start line), then the given checkpoints.</summary>
	public static void Pass(GameObject car, params int[] checkpoints)
	{
		Enter("Lap", car);
		foreach (int i in checkpoints)
			Enter("track_trigger_" + i, car);
	}

	/// <summary>A car runs whole laps from the start line: the lap gate, then every checkpoint, and the gate again at the finish.</summary>
	public static void Laps(GameObject car, int laps)
	{
		for (int lap = 0; lap < laps; lap++)
			Pass(car, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9);
		Pass(car);
	}

	/// <summary>Steps frames until done holds (at most the given seconds), then asserts it.</summary>
	public static void Until(Func<bool> done, float seconds = 10)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f)
			Do("wait 0.1");
		Assert.True(done());
	}
}
