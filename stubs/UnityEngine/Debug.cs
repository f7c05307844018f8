// Stands in for Unity's engine: UnityEngine.Debug, the console: messages go to standard error,
// errors also to World.Errors; drawing and breaking do nothing (no editor).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message == null ? "Null" : message.ToString());
		}

		public static void LogError(object message)
		{
			string text = message == null ? "Null" : message.ToString();
			World.Errors.Add(text);
			Console.Error.WriteLine("Error: " + text);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}

		public static void Break()
		{
		}
	}
}
