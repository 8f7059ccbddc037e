// Plain stand-in for the Unity engine: an agent walking straight to its destination, keeping its height.
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		bool walking;

		public float speed { get; set; } = 3.5f;
		public Vector3 destination { get { return target; } set { target = value; walking = true; } }
		public bool hasPath => walking;
		public float remainingDistance => walking ? Vector3.Distance(transform.position, Goal()) : 0;
		public void Stop() => walking = false;

		Vector3 Goal() => new Vector3(target.x, transform.position.y, target.z);

		internal void Advance(float deltaTime)
		{
			if (!enabled || !walking) return;
			// Full speed at once and no turning; Unity's agent accelerates and turns.
			transform.position = Vector3.MoveTowards(transform.position, Goal(), speed * deltaTime);
			if (transform.position == Goal()) walking = false;
		}

		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			speed = ((NavMeshAgent)source).speed;
		}
	}
}
