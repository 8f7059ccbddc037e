// Plain stand-in for the Unity engine: the frame loop (not Unity API; the host drives it).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static Dictionary<int, System.Action> levels = new Dictionary<int, System.Action>();

		internal static readonly List<Component> comps = new List<Component>();
		internal static readonly List<Component> awakeQueue = new List<Component>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static int building;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		public static void Frame(float deltaTime)
		{
			if (Application.pendingLevel >= 0) LoadLevel();
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			foreach (var c in comps.ToArray())
				if (!c.started && Runs(c)) { c.started = true; Send(c, "Start"); }
			// FixedUpdate runs exactly once per frame here, even when timeScale is 0; Unity runs
			// it at a fixed time step, so a frame may get none or several calls.
			Broadcast("FixedUpdate");
			Triggers();
			Broadcast("Update");
			RunInvokes();
			foreach (var c in comps.ToArray())
			{
				if (c.destroyed) continue;
				if (c is Animation a) a.Advance(Time.deltaTime);
				else if (c is AudioSource s) s.Advance(deltaTime);
				else if (c is NavMeshAgent n) n.Advance(Time.deltaTime);
			}
			Broadcast("LateUpdate");
			FlushDestroys();
			Input.ResetEdges();
		}

		public static void Reset()
		{
			foreach (var c in comps.ToArray())
				if (c is Transform t && (object)t.parent == null) DestroyNow(t.gameObject);
			comps.Clear();
			awakeQueue.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			touching.Clear();
			building = 0;
			Input.Clear();
			Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0;
			Time.timeScale = 1;
			Application.pendingLevel = -1;
			Application.loadedLevel = 0;
			Application.isQuitRequested = false;
			PlayerPrefs.cache = null;
			Resources.cache.Clear();
		}

		static void LoadLevel()
		{
			int index = Application.pendingLevel;
			Application.pendingLevel = -1;
			foreach (var c in comps.ToArray())
				if (c is Transform t && (object)t.parent == null && !t.gameObject.dontDestroy) DestroyNow(t.gameObject);
			comps.RemoveAll(c => c.destroyed);
			Application.loadedLevel = index;
			if (levels.TryGetValue(index, out System.Action build))
			{
				building++;
				try { build(); }
				finally { EndBuild(); }
			}
		}

		static bool Runs(Component c) => !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);

		static void Broadcast(string message)
		{
			foreach (var c in comps.ToArray())
				if (c is MonoBehaviour && c.started && Runs(c)) Send(c, message);
		}

		// Awake: at once, or queued while a level builder or an Instantiate runs.
		internal static void Added(Component c)
		{
			comps.Add(c);
			if (building > 0) { c.queued = true; awakeQueue.Add(c); }
			else if (c.gameObject.activeInHierarchy) Awake(c);
		}

		internal static void Activated(GameObject g)
		{
			if (!g.live || !g.activeInHierarchy) return;
			foreach (var c in g.components.ToArray())
			{
				if (c.awoken || c.destroyed) continue;
				if (building == 0) Awake(c);
				else if (!c.queued) { c.queued = true; awakeQueue.Add(c); }
			}
			foreach (var t in g.transform.children.ToArray()) Activated(t.gameObject);
		}

		internal static void EndBuild()
		{
			if (--building > 0) return;
			var queue = awakeQueue.ToArray();
			awakeQueue.Clear();
			foreach (var c in queue) c.queued = false;
			foreach (var c in queue)
				if (!c.destroyed && c.gameObject.activeInHierarchy) Awake(c);
		}

		static void Awake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			Send(c, "Awake");
		}

		static void Send(Component c, string message, object arg = null)
		{
			if (!(c is MonoBehaviour)) return;
			MethodInfo m = Find(c.GetType(), message, arg == null ? 0 : 1);
			Call(m, c, arg == null ? null : new[] { arg });
		}

		// A script's exception is logged and the loop goes on, as in the engine.
		static void Call(MethodInfo m, Component c, object[] args)
		{
			try { m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (System.Exception e) { Debug.LogException(e); }
		}

		static MethodInfo Find(System.Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[(type, name)] = m;
		}

		/// <summary>
		/// Pairs are matched on overlap alone, with no Rigidbody needed and no OnTriggerExit ever
		/// sent; Unity raises trigger events only when one side has a Rigidbody, and it sends
		/// OnTriggerExit when a pair stops touching.
		/// </summary>
		static void Triggers()
		{
			var cols = comps.OfType<Collider>().Where(k => k.enabled && !k.destroyed && k.gameObject.activeInHierarchy).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
					{
						Tell(a, "OnTriggerEnter", b);
						Tell(b, "OnTriggerEnter", a);
					}
					Tell(a, "OnTriggerStay", b);
					Tell(b, "OnTriggerStay", a);
				}
			touching = now;
		}

		static void Tell(Collider to, string message, Collider other)
		{
			foreach (var c in to.gameObject.components.ToArray())
				if (c is Behaviour b && Runs(b)) Send(b, message, other);
		}

		static void RunInvokes()
		{
			foreach (var i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
			{
				if (!invokes.Remove(i) || i.target.destroyed) continue;
				MethodInfo m = Find(i.target.GetType(), i.method, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(m, i.target, null);
			}
		}

		static void FlushDestroys()
		{
			while (destroyQueue.Count > 0)
			{
				var queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (var o in queue)
				{
					if (o is GameObject g) DestroyNow(g);
					else if (o is Component c) DestroyComponent(c);
					else o.destroyed = true;
				}
			}
			comps.RemoveAll(c => c.destroyed);
		}

		static void DestroyNow(GameObject g)
		{
			if (g.destroyed) return;
			var all = g.GetComponentsInChildren<Transform>(true);
			foreach (var t in all)
				foreach (var c in t.gameObject.components.ToArray())
					if (c.awoken && !c.destroyed) Send(c, "OnDestroy");
			foreach (var t in all)
			{
				t.gameObject.destroyed = true;
				foreach (var c in t.gameObject.components) c.destroyed = true;
			}
			if ((object)g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed || c is Transform) return;
			if (c.awoken) Send(c, "OnDestroy");
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}
	}
}
