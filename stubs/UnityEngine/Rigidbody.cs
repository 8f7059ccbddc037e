// Plain stand-in for the Unity engine: rigid body settings (nothing is simulated).
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		/// <summary>
		/// Velocity is only stored here; Unity's physics moves the body by it.
		/// </summary>
		public Vector3 velocity { get; set; }
		public bool useGravity { get; set; } = true;
		public RigidbodyConstraints constraints { get; set; }

		internal override void CopyFrom(Component source)
		{
			var r = (Rigidbody)source;
			velocity = r.velocity;
			useGravity = r.useGravity;
			constraints = r.constraints;
		}
	}

	[System.Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
		FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}
}
