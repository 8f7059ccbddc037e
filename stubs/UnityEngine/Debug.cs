// Plain stand-in for the Unity engine: logging to the console.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => System.Console.Out.WriteLine(message);
		public static void LogWarning(object message) => System.Console.Out.WriteLine("Warning: " + message);
		public static void LogError(object message) => System.Console.Out.WriteLine("Error: " + message);
		public static void LogException(System.Exception exception) => System.Console.Out.WriteLine(exception);
	}
}
