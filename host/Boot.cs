// The start: does Unity's part for the game. Points the Resources folder, the PlayerPrefs file and the server
// mapping at this machine (starting the server stand-in on 127.0.0.1), creates the objects the first scene
// holds (GameController with the managers, the UI root with UIManager and its mask and head panel), keeps them
// with DontDestroyOnLoad and steps the first frame. Program and the tests both boot through here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class BootOptions
{
	/// <summary>PlayerPrefs file; null = none (tests).</summary>
	public string PrefsFile;
	/// <summary>Port of the server stand-in; 0 = a free one.</summary>
	public int Port;

	/// <summary>Settings for a run: --prefs FILE / RACER_PREFS (default ~/.racer-prefs), --port N / RACER_PORT (default 0).</summary>
	public static BootOptions FromArgs(string[] args)
	{
		BootOptions o = new BootOptions();
		o.PrefsFile = Environment.GetEnvironmentVariable("RACER_PREFS");
		string port = Environment.GetEnvironmentVariable("RACER_PORT");
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--prefs")
				o.PrefsFile = args[++i];
			else if (args[i] == "--port")
				port = args[++i];
		}
		if (string.IsNullOrEmpty(o.PrefsFile))
		{
			string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
			o.PrefsFile = Path.Combine(string.IsNullOrEmpty(home) ? Directory.GetCurrentDirectory() : home, ".racer-prefs");
		}
		if (!string.IsNullOrEmpty(port))
			o.Port = int.Parse(port);
		return o;
	}
}

public static class Boot
{
	/// <summary>The host name the game's URLs use (GameFacadeManager: http://racecar.example/api.php).</summary>
	public const string ServerHost = "racecar.example";

	public static GameServer Server { get; private set; }
	public static GameObject GameController { get; private set; }
	public static GameObject UIRoot { get; private set; }
	/// <summary>UIManager's headPanel: every page is put under it.</summary>
	public static GameObject HeadPanel { get; private set; }

	/// <summary>Boots the game and steps one frame so Start runs. Returns the server address.</summary>
	public static string Start(BootOptions options)
	{
		StringBuilder report = new StringBuilder();
		Stop();
		World.Reset();
		World.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		PlayerPrefs.FilePath = options.PrefsFile;

		Server = new GameServer(options.Port);
		WWW.HostMap[ServerHost] = Server.Address;
		report.AppendLine("server " + ServerHost + " -> " + Server.Address);

		GameController = new GameObject("GameController");
		GameController.AddComponent<GameFacadeManager>();
		GameController.AddComponent<ConfigManager>();
		GameController.AddComponent<TaskManager>();
		GameController.AddComponent<SoundController>();

		UIRoot = new GameObject("UI Root");
		UIManager uiManager = UIRoot.AddComponent<UIManager>();
		// The mask: one object whose UIPanel is UIManager.maskPanel and whose UISprite is maskUI (pages reach the
		// panel both ways: maskPanel.depth and maskUI.GetComponent<UIPanel>()); 23 is the depth pages restore.
		GameObject mask = new GameObject("mask");
		mask.transform.parent = UIRoot.transform;
		uiManager.maskPanel = mask.AddComponent<UIPanel>();
		uiManager.maskPanel.depth = 23;
		uiManager.maskUI = mask.AddComponent<UISprite>();
		mask.SetActive(false);
		HeadPanel = new GameObject("headPanel");
		HeadPanel.transform.parent = UIRoot.transform;
		uiManager.headPanel = HeadPanel;

		UnityEngine.Object.DontDestroyOnLoad(GameController);
		UnityEngine.Object.DontDestroyOnLoad(UIRoot);

		Commands.Reset();
		report.AppendLine(Commands.Step(1));
		return report.ToString().Trim();
	}

	/// <summary>Writes PlayerPrefs to its file (as Unity does on quit) and stops the server.</summary>
	public static void Stop()
	{
		if (Server == null)
			return;
		if (PlayerPrefs.FilePath != null)
			PlayerPrefs.Save();
		Server.Dispose();
		Server = null;
	}
}
