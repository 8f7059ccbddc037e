// Plain stand-in for the Unity engine: plays named clips; clips are art, so every clip is blank and
// clipLength long (1 s unless a view sets it).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		public float clipLength { get; set; } = 1;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = states.Find(x => x.name == name);
				// An unknown name adds a blank state here; Unity gives null.
				if (s == null) states.Add(s = new AnimationState(name, this));
				return s;
			}
		}

		public bool isPlaying => states.Exists(s => s.playing);
		public bool IsPlaying(string name) => states.Exists(s => s.name == name && s.playing);
		public bool Play() => Play(states.Count > 0 ? states[0].name : "default");

		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			foreach (var o in states)
				if (o != s) { o.playing = false; o.time = 0; }
			s.playing = true;
			return true;
		}

		public void Stop()
		{
			foreach (var s in states) { s.playing = false; s.time = 0; }
		}

		/// <summary>
		/// Does nothing here; Unity applies the current states to the object.
		/// </summary>
		public void Sample() { }

		internal void Advance(float deltaTime)
		{
			foreach (var s in states)
			{
				if (!s.playing) continue;
				s.time += deltaTime * s.speed;
				if ((s.speed > 0 && s.time > s.length) || (s.speed < 0 && s.time < 0)) { s.playing = false; s.time = 0; }
			}
		}

		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			clipLength = ((Animation)source).clipLength;
			foreach (var s in ((Animation)source).states) this[s.name].speed = s.speed;
		}
	}
}
