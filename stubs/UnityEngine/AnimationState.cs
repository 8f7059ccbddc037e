// Plain stand-in for the Unity engine: the play state of one (blank, 1 s) clip.
namespace UnityEngine
{
	public class AnimationState
	{
		internal bool playing;

		internal AnimationState(string name) { this.name = name; }

		public string name { get; set; }
		public float time { get; set; }
		public float speed { get; set; } = 1;
		public float length => 1;
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
		public bool enabled { get { return playing; } set { playing = value; } }
	}
}
