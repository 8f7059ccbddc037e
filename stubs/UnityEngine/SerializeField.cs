// Plain stand-in for the Unity engine: marks a private field as saved and copied by Instantiate.
namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public sealed class SerializeField : System.Attribute { }
}
