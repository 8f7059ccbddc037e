// Plain stand-in for the Unity engine: frame time, advanced by PlayerLoop.Frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float realtimeSinceStartup { get; internal set; }
		public static float fixedDeltaTime => deltaTime;
	}
}
