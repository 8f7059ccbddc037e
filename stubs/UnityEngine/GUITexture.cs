// Plain stand-in for the Unity engine: a screen image placed at position * Screen + pixelInset.
namespace UnityEngine
{
	public class GUITexture : GUIElement
	{
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		internal override Rect ScreenRect()
		{
			Rect p = pixelInset;
			Vector3 t = transform.position;
			// Ignores transform scale; Unity adds localScale times the screen to the size.
			float x = t.x * Screen.width + p.x, y = t.y * Screen.height + p.y, w = p.width, h = p.height;
			if (w < 0) { x += w; w = -w; }
			if (h < 0) { y += h; h = -h; }
			return new Rect(x, y, w, h);
		}

		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			var g = (GUITexture)source;
			texture = g.texture;
			pixelInset = g.pixelInset;
			color = g.color;
		}
	}
}
