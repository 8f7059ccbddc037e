// Plain stand-in for the Unity engine: the play state of one blank clip.
namespace UnityEngine
{
	public class AnimationState
	{
		internal bool playing;

		readonly Animation owner;

		internal AnimationState(string name, Animation owner) { this.name = name; this.owner = owner; }

		public string name { get; set; }
		public float time { get; set; }
		public float speed { get; set; } = 1;
		public float length => owner.clipLength;
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
		public bool enabled { get { return playing; } set { playing = value; } }
	}
}
