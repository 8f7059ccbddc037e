// Plain stand-in for the Unity engine: a screen text (it takes no room for hit tests).
namespace UnityEngine
{
	public class GUIText : GUIElement
	{
		public string text { get; set; }
		public Vector2 pixelOffset { get; set; }

		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			text = ((GUIText)source).text;
			pixelOffset = ((GUIText)source).pixelOffset;
		}
	}
}
