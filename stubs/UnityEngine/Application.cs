// Stands in for Unity's engine: UnityEngine.Application (a device player, not the editor; LoadLevelAsync through
// World; OpenURL is recorded and Quit sets HasQuit for the host, saving PlayerPrefs as Unity does on quit).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isEditor { get { return false; } }

		public static bool isPlaying { get { return true; } }

		public static string loadedLevelName { get; internal set; } = "";

		// Stand-in-only: the URLs the game asked to open, and whether it asked to quit.
		public static readonly List<string> OpenedURLs = new List<string>();

		public static bool HasQuit { get; private set; }

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return World.RequestLoad(levelName);
		}

		public static void OpenURL(string url)
		{
			OpenedURLs.Add(url);
		}

		public static void Quit()
		{
			HasQuit = true;
			PlayerPrefs.Save();
		}

		internal static void Clear()
		{
			loadedLevelName = "";
			OpenedURLs.Clear();
			HasQuit = false;
		}
	}
}
