// Plain stand-in for the Unity engine: a blank 64x64 placeholder image.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		static readonly Dictionary<string, Texture> named = new Dictionary<string, Texture>();

		public Texture(string name) { this.name = name; }

		public int width => 64;
		public int height => 64;

		// One placeholder per name, shared by every asset that names it.
		internal static Texture Named(string name)
		{
			if (!named.TryGetValue(name, out Texture t)) named[name] = t = new Texture(name);
			return t;
		}
	}
}
