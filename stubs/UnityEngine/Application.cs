// Plain stand-in for the Unity engine: the platform, level loading and quitting.
namespace UnityEngine
{
	public static class Application
	{
		internal static int pendingLevel = -1;

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
		public static int loadedLevel { get; internal set; }
		public static bool isQuitRequested { get; internal set; }

		// Takes effect at the start of the next PlayerLoop.Frame.
		public static void LoadLevel(int index) => pendingLevel = index;

		public static void Quit() => isQuitRequested = true;
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
}
