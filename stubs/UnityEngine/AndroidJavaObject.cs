// Plain stand-in for the Unity engine: a Java object on Android; the base answers nothing.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public virtual void Call(string methodName, params object[] args) { }

		public virtual T Call<T>(string methodName, params object[] args) => default(T);
	}
}
