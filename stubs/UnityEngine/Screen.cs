// Stands in for UnityEngine.Screen: the size of a landscape phone screen.
namespace UnityEngine
{
	public static class Screen
	{
		static int s_Width = 1280;
		static int s_Height = 720;

		public static int width
		{
			get { return s_Width; }
		}

		public static int height
		{
			get { return s_Height; }
		}

		// SleepTimeout.NeverSleep = -1, SystemSetting = -2.
		public static int sleepTimeout { get; set; } = -2;
	}
}
