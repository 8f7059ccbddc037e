// Plain stand-in for the Unity engine: saved settings, kept as key=value lines in a text file.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// Unity keeps prefs in platform storage such as the Windows registry or Android
		/// SharedPreferences; this stub uses a text file named relative to the working directory.
		/// </summary>
		public static string path = "playerprefs.txt";
		internal static Dictionary<string, string> cache;

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (cache != null) return cache;
				cache = new Dictionary<string, string>();
				if (File.Exists(path))
					foreach (var line in File.ReadAllLines(path))
					{
						int i = line.IndexOf('=');
						if (i > 0) cache[line.Substring(0, i)] = line.Substring(i + 1);
					}
				return cache;
			}
		}

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Prefs.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) ? n : defaultValue;
		public static void SetInt(string key, int value) => Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void Save() => File.WriteAllLines(path, Prefs.Select(p => p.Key + "=" + p.Value));

		public static void DeleteAll()
		{
			cache = new Dictionary<string, string>();
			if (File.Exists(path)) File.WriteAllText(path, "");
		}
	}
}
