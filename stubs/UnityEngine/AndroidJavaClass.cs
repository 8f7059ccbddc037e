// Plain stand-in for the Unity engine: a Java class on Android; only UnityPlayer.currentActivity exists.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }

		public T GetStatic<T>(string fieldName) =>
			className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && Application.platform == RuntimePlatform.Android
				&& UnityPlayerActivity.current is T activity ? activity : default(T);
	}
}
