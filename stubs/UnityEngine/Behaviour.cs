// Plain stand-in for the Unity engine: a component that can be enabled and disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;

		internal override void CopyFrom(Component source) => enabled = ((Behaviour)source).enabled;
	}
}
