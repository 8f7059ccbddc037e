// Plain stand-in for the Unity engine: a material, reduced to its name and color.
namespace UnityEngine
{
	public class Material : Object
	{
		public Material(Material source)
		{
			if ((object)source == null) return;
			name = source.name;
			color = source.color;
		}

		public Color color { get; set; } = Color.white;
	}
}
