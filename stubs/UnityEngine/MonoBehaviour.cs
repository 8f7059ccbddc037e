// Plain stand-in for the Unity engine: the base of the game's scripts, with delayed calls.
namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add((this, methodName, Time.time + time));

		public bool IsInvoking(string methodName) => PlayerLoop.invokes.Exists(i => ReferenceEquals(i.target, this) && i.method == methodName);

		public void CancelInvoke(string methodName) => PlayerLoop.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == methodName);

		public void CancelInvoke() => PlayerLoop.invokes.RemoveAll(i => ReferenceEquals(i.target, this));
	}
}
