// Stands in for UnityEngine.Screen: the size of a landscape phone screen.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 1280; } }

		public static int height { get { return 720; } }

		// SleepTimeout.NeverSleep = -1, SystemSetting = -2.
		public static int sleepTimeout { get; set; } = -2;
	}
}
