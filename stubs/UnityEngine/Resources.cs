// Plain stand-in for the Unity engine: loads assets built from Resources/<name>.json beside the program.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		internal static bool loading;
		internal static readonly Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, System.Type> types = new Dictionary<string, System.Type>();

		public static Object Load(string path) => Load(path, typeof(GameObject));

		public static Object Load(string path, System.Type systemTypeInstance)
		{
			if (!cache.TryGetValue(path, out GameObject root))
			{
				// Unity loads Resources assets from data packed into the build; this stub builds
				// each object from a JSON file in a Resources folder beside the program.
				string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".json");
				if (!File.Exists(file)) return null;
				using (var doc = JsonDocument.Parse(File.ReadAllText(file)))
				{
					var all = new List<GameObject>();
					var fields = new List<(Component, JsonElement)>();
					loading = true;
					try { root = Build(doc.RootElement, null, all, fields); }
					finally { loading = false; }
					foreach (var (c, e) in fields)
						foreach (var p in e.EnumerateObject()) Set(c, p.Name, p.Value, all);
				}
				cache[path] = root;
			}
			return systemTypeInstance == null || systemTypeInstance.IsAssignableFrom(typeof(GameObject)) ? root : root.GetComponent(systemTypeInstance);
		}

		/// <summary>
		/// Empty here; Unity frees assets that nothing references and returns an operation to wait
		/// on.
		/// </summary>
		public static void UnloadUnusedAssets() { }

		static GameObject Build(JsonElement e, Transform parent, List<GameObject> all, List<(Component, JsonElement)> fields)
		{
			var go = new GameObject(e.TryGetProperty("name", out JsonElement v) ? v.GetString() : "GameObject");
			all.Add(go);
			if (e.TryGetProperty("active", out v)) go.activeSelf = v.GetBoolean();
			if (e.TryGetProperty("layer", out v)) go.layer = v.GetInt32();
			if (e.TryGetProperty("position", out v)) go.transform.position = (Vector3)Value(v, typeof(Vector3), all);
			if (e.TryGetProperty("scale", out v)) go.transform.localScale = (Vector3)Value(v, typeof(Vector3), all);
			if (e.TryGetProperty("euler", out v)) go.transform.eulerAngles = (Vector3)Value(v, typeof(Vector3), all);
			go.transform.parent = parent;
			if (e.TryGetProperty("components", out v))
				foreach (var p in v.EnumerateObject())
				{
					System.Type t = FindType(p.Name);
					fields.Add((t == typeof(Transform) ? go.transform : go.AddComponent(t), p.Value));
				}
			if (e.TryGetProperty("children", out v))
				foreach (var child in v.EnumerateArray()) Build(child, go.transform, all, fields);
			return go;
		}

		static System.Type FindType(string name)
		{
			if (types.TryGetValue(name, out System.Type found)) return found;
			foreach (var asm in System.AppDomain.CurrentDomain.GetAssemblies())
			{
				if (asm != typeof(Component).Assembly && !asm.GetReferencedAssemblies().Any(a => a.Name == "UnityEngine")) continue;
				found = asm.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
				if (found != null) return types[name] = found;
			}
			throw new System.ArgumentException("Resources: no component type named " + name);
		}

		static void Set(Component c, string member, JsonElement v, List<GameObject> all)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (var t = c.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(member, flags);
				if (f != null) { f.SetValue(c, Value(v, f.FieldType, all)); return; }
				PropertyInfo p = t.GetProperty(member, flags);
				if (p != null && p.CanWrite) { p.SetValue(c, Value(v, p.PropertyType, all)); return; }
			}
			throw new System.ArgumentException("Resources: " + c.GetType().Name + " has no settable " + member);
		}

		static object Value(JsonElement v, System.Type t, List<GameObject> all)
		{
			switch (v.ValueKind)
			{
				case JsonValueKind.Null: return null;
				case JsonValueKind.True:
				case JsonValueKind.False: return v.GetBoolean();
				case JsonValueKind.Number:
					return t.IsEnum ? System.Enum.ToObject(t, v.GetInt64()) : System.Convert.ChangeType(v.GetDouble(), t, CultureInfo.InvariantCulture);
				case JsonValueKind.String:
					string s = v.GetString();
					if (t.IsEnum) return System.Enum.Parse(t, s);
					if (!typeof(Object).IsAssignableFrom(t)) return s;
					if (s == "") return null;
					if (typeof(Texture).IsAssignableFrom(t)) return Texture.Named(s);
					GameObject go = all.Find(g => g.name == s) ?? throw new System.ArgumentException("Resources: no object named " + s);
					return t.IsAssignableFrom(typeof(GameObject)) ? go : go.GetComponent(t);
			}
			var items = v.EnumerateArray().ToList();
			if (t.IsArray)
			{
				var a = System.Array.CreateInstance(t.GetElementType(), items.Count);
				for (int i = 0; i < items.Count; i++) a.SetValue(Value(items[i], t.GetElementType(), all), i);
				return a;
			}
			float F(int i) => i < items.Count ? items[i].GetSingle() : 0;
			if (t == typeof(Vector2)) return new Vector2(F(0), F(1));
			if (t == typeof(Vector3)) return new Vector3(F(0), F(1), F(2));
			if (t == typeof(Rect)) return new Rect(F(0), F(1), F(2), F(3));
			if (t == typeof(Color)) return new Color(F(0), F(1), F(2), items.Count > 3 ? F(3) : 1);
			if (t == typeof(Color32)) return new Color32((byte)F(0), (byte)F(1), (byte)F(2), items.Count > 3 ? (byte)F(3) : (byte)255);
			throw new System.ArgumentException("Resources: cannot make a " + t.Name + " from " + v);
		}
	}
}
