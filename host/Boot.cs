// The start: does Unity's part for the game. Points the Resources folder, the PlayerPrefs file and the server
// mapping at this machine (starting the server stand-in on 127.0.0.1), creates the objects the first scene
// holds (GameController with the managers, the UI root with UIManager and its mask and head panel), keeps them
// with DontDestroyOnLoad and steps the first frame. Program and the tests both boot through here.
using System;
using System.IO;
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

	static GameServer server;
	/// <summary>UIManager's headPanel: every page is put under it.</summary>
	public static GameObject HeadPanel { get; private set; }

	/// <summary>Boots the game and steps one frame so Start runs. Returns the server address.</summary>
	public static string Start(BootOptions options)
	{
		Stop();
		World.Reset();
		World.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		PlayerPrefs.FilePath = options.PrefsFile;

		server = new GameServer(options.Port);
		WWW.HostMap[ServerHost] = server.Address;

		GameObject gameController = new GameObject("GameController");
		gameController.AddComponent<GameFacadeManager>();
		gameController.AddComponent<ConfigManager>();
		gameController.AddComponent<TaskManager>();
		gameController.AddComponent<SoundController>();

		GameObject uiRoot = new GameObject("UI Root");
		UIManager uiManager = uiRoot.AddComponent<UIManager>();
		// The mask: one object whose UIPanel is UIManager.maskPanel and whose UISprite is maskUI (pages reach the
		// panel both ways: maskPanel.depth and maskUI.GetComponent<UIPanel>()); 23 is the depth pages restore.
		GameObject mask = new GameObject("mask");
		mask.transform.parent = uiRoot.transform;
		uiManager.maskPanel = mask.AddComponent<UIPanel>();
		uiManager.maskPanel.depth = 23;
		uiManager.maskUI = mask.AddComponent<UISprite>();
		mask.SetActive(false);
		HeadPanel = new GameObject("headPanel");
		HeadPanel.transform.parent = uiRoot.transform;
		uiManager.headPanel = HeadPanel;

		UnityEngine.Object.DontDestroyOnLoad(gameController);
		UnityEngine.Object.DontDestroyOnLoad(uiRoot);

		Commands.Reset();
		return ("server " + ServerHost + " -> " + server.Address + "\n" + Commands.Step(1)).Trim();
	}

	/// <summary>Writes PlayerPrefs to its file (as Unity does on quit) and stops the server.</summary>
	public static void Stop()
	{
		if (server == null)
			return;
		PlayerPrefs.Save();
		server.Dispose();
		server = null;
	}
}
