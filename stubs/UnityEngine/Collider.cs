// Plain stand-in for the Unity engine: an axis-aligned box (position ± localScale / 2) for rays and triggers.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		Vector3 Half()
		{
			// Parent scale is ignored here; Unity sizes a collider by its world scale.
			Vector3 s = transform.localScale;
			return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) * 0.5f;
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			if (!enabled || !gameObject.activeInHierarchy) return false;
			Vector3 c = transform.position, h = Half();
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - h.x, c.y - h.y, c.z - h.z }, hi = { c.x + h.x, c.y + h.y, c.z + h.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
				near = Mathf.Max(near, Mathf.Min(a, b));
				far = Mathf.Min(far, Mathf.Max(a, b));
			}
			if (near > far || near < 0 || near > maxDistance) return false;
			hitInfo = new RaycastHit { point = ray.GetPoint(near), distance = near, collider = this };
			return true;
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position, s = Half() + other.Half();
			return Mathf.Abs(d.x) < s.x && Mathf.Abs(d.y) < s.y && Mathf.Abs(d.z) < s.z;
		}

		internal override void CopyFrom(Component source)
		{
			var c = (Collider)source;
			enabled = c.enabled;
			isTrigger = c.isTrigger;
		}
	}
}
