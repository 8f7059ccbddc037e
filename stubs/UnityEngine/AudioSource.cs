// Plain stand-in for the Unity engine: a sound player; its clip is blank and lasts 1 s unless looping.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		float played;

		public bool loop { get; set; }
		public float volume { get; set; } = 1;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; played = 0; }
		public void Stop() => isPlaying = false;

		internal void Advance(float deltaTime)
		{
			if (isPlaying && !loop && (played += deltaTime) >= 1) isPlaying = false;
		}

		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			loop = ((AudioSource)source).loop;
			volume = ((AudioSource)source).volume;
		}
	}
}
