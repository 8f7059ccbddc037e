// Plain stand-in for the Unity engine: the screen size, set by the host.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
		public static float dpi { get; set; } = 200;
	}
}
