// Plain stand-in for the Unity engine: the base of screen-space images and texts.
namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
		internal virtual Rect ScreenRect() => new Rect(0, 0, 0, 0);

		public bool HitTest(Vector3 screenPosition) => ScreenRect().Contains(screenPosition);
	}
}
