// Plain stand-in for the Unity engine: a perspective camera mapping screen points to rays and back.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60;
		public float farClipPlane { get; set; } = 1000;
		public float nearClipPlane { get; set; } = 0.3f;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

		Rect PixelRect() => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
		float TanHalf() => Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

		public Ray ScreenPointToRay(Vector3 position)
		{
			Rect r = PixelRect();
			float t = TanHalf();
			var d = new Vector3(((position.x - r.x) / r.width * 2 - 1) * t * r.width / r.height, ((position.y - r.y) / r.height * 2 - 1) * t, 1);
			// The ray starts at the camera position here, while Unity's starts on the near plane.
			return new Ray(transform.position, transform.rotation * d);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Rect r = PixelRect();
			float t = TanHalf();
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(r.x + (l.x / (l.z * t * r.width / r.height) + 1) * 0.5f * r.width, r.y + (l.y / (l.z * t) + 1) * 0.5f * r.height, l.z);
		}

		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			var c = (Camera)source;
			fieldOfView = c.fieldOfView;
			farClipPlane = c.farClipPlane;
			nearClipPlane = c.nearClipPlane;
			rect = c.rect;
		}
	}
}
