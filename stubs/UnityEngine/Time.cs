// Stands in for Unity's engine: UnityEngine.Time, following World's frame driver (scaled game time,
// unscaled real time; inside FixedUpdate deltaTime is the fixed step, as in Unity).
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }

		public static float realtimeSinceStartup { get; internal set; }

		public static float timeScale { get; set; } = 1f;
	}
}
