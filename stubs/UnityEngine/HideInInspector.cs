// Plain stand-in for the Unity engine: marks a field hidden in the editor (no effect here).
namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public sealed class HideInInspector : System.Attribute { }
}
