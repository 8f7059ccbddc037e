// Plain stand-in for the Unity engine: a scene object holding components.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, live, dontDestroy;

		public GameObject(string name) : this(name, !Resources.loading) { }

		internal GameObject(string name, bool live)
		{
			this.name = name;
			this.live = live;
			transform = new Transform();
			Attach(transform);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject => this;
		public int layer { get; set; }

		public bool active
		{
			get { return activeSelf; }
			set { activeSelf = value; if (value) PlayerLoop.Activated(this); }
		}

		public bool activeInHierarchy
		{
			get
			{
				// A destroyed object reads as inactive here, while Unity throws
				// MissingReferenceException on access.
				if (destroyed || !activeSelf) return false;
				Transform p = transform.parent;
				return (object)p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActiveRecursively(bool state)
		{
			SetAll(transform, state);
			if (state) PlayerLoop.Activated(this);
		}

		static void SetAll(Transform t, bool state)
		{
			t.gameObject.activeSelf = state;
			foreach (var c in t.children) SetAll(c, state);
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (live) PlayerLoop.Added(c);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(System.Type componentType)
		{
			var c = (Component)System.Activator.CreateInstance(componentType, true);
			Attach(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components) if (c is T t) return t;
			return default(T);
		}

		public Component GetComponent(System.Type type) => components.Find(c => type.IsInstanceOfType(c));

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(transform, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			foreach (var c in t.gameObject.components) if (c is T x) list.Add(x);
			foreach (var child in t.children) Collect(child, includeInactive, list);
		}

		public Animation animation => GetComponent<Animation>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public Camera camera => GetComponent<Camera>();
	}
}
