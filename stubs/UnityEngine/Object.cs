// Plain stand-in for the Unity engine: the base of every engine object.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		string objName;
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		internal static bool IsNull(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(System.Object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

		public static Object Instantiate(Object original)
		{
			Component oc = original as Component;
			GameObject src = oc != null ? oc.gameObject : original as GameObject;
			// Other objects throw here, while Unity also clones assets such as materials.
			if (src == null) throw new System.ArgumentException("Instantiate needs a GameObject or a Component");
			var map = new Dictionary<Object, Object>();
			PlayerLoop.building++;
			try
			{
				GameObject copy = CloneTree(src, null, map);
				foreach (var pair in map)
					if (pair.Key is Component sc && !(sc is Transform)) CopyComponent(sc, (Component)pair.Value, map);
				return oc != null ? map[oc] : copy;
			}
			finally { PlayerLoop.EndBuild(); }
		}

		static GameObject CloneTree(GameObject s, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(parent == null ? s.name + "(Clone)" : s.name, true);
			g.activeSelf = s.activeSelf;
			g.layer = s.layer;
			g.transform.CopyFrom(s.transform);
			map[s] = g;
			map[s.transform] = g.transform;
			if (parent != null) g.transform.parent = parent;
			foreach (var c in s.components.ToArray())
				if (!(c is Transform)) map[c] = g.AddComponent(c.GetType());
			foreach (var child in s.transform.children.ToArray()) CloneTree(child.gameObject, g.transform, map);
			return g;
		}

		static void CopyComponent(Component s, Component d, Dictionary<Object, Object> map)
		{
			d.CopyFrom(s);
			for (var t = s.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsDefined(typeof(System.NonSerializedAttribute), false)
						&& !typeof(System.Delegate).IsAssignableFrom(f.FieldType))
						f.SetValue(d, Remap(f.GetValue(s), map));
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			if (v is System.Array a && a.Rank == 1)
			{
				var r = System.Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(Remap(a.GetValue(i), map), i);
				return r;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var r = (IList)System.Activator.CreateInstance(v.GetType());
				foreach (var e in l) r.Add(Remap(e, map));
				return r;
			}
			// Any other value is copied as is, so a plain class or dictionary is shared with the
			// clone; Unity deep-copies serializable classes and leaves types it cannot serialize
			// at their defaults.
			return v;
		}

		public static void Destroy(Object obj)
		{
			if ((object)obj != null) PlayerLoop.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target is Component c ? c.gameObject : target as GameObject;
			if ((object)g != null) g.transform.Root().gameObject.dontDestroy = true;
		}

		public static Object[] FindObjectsOfType(System.Type type)
		{
			var found = new List<Object>();
			// Only components are searched, so a GameObject type finds nothing here, unlike Unity.
			foreach (var c in PlayerLoop.comps)
				if (!c.destroyed && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) found.Add(c);
			return found.ToArray();
		}
	}
}
