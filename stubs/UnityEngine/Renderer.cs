// Plain stand-in for the Unity engine: draws its object with a material (nothing is drawn here).
namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material sharedMaterial { get; set; } = new Material(null) { name = "Default-Material" };
		public bool enabled { get; set; } = true;

		internal override void CopyFrom(Component source)
		{
			sharedMaterial = ((Renderer)source).sharedMaterial;
			enabled = ((Renderer)source).enabled;
		}
	}
}
