// Plain stand-in for the Unity engine: finds the front GUITexture of its layer under a screen point.
namespace UnityEngine
{
	public class GUILayer : Behaviour
	{
		public GUIElement HitTest(Vector3 screenPosition)
		{
			GUITexture best = null;
			foreach (var c in PlayerLoop.comps)
				if (c is GUITexture g && !g.destroyed && g.enabled && g.gameObject.activeInHierarchy && g.gameObject.layer == gameObject.layer
					&& g.HitTest(screenPosition) && ((object)best == null || g.transform.position.z > best.transform.position.z))
					best = g;
			return best;
		}
	}
}
