// Plain stand-in for the Unity engine: touch, mouse and axis input, set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static Touch[] list = new Touch[0];
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get; set; }
		public static int touchCount => list.Length;
		public static Touch[] touches => (Touch[])list.Clone();
		public static Touch GetTouch(int index) => list[index];
		public static bool GetMouseButton(int button) => held[button];
		public static bool GetMouseButtonDown(int button) => down[button];
		public static bool GetMouseButtonUp(int button) => up[button];
		/// <summary>
		/// An axis never set reads 0 here; Unity throws for an axis not defined in the input
		/// settings.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

		// Host side (not Unity API).
		public static void SetTouches(params Touch[] touches) => list = touches == null ? new Touch[0] : (Touch[])touches.Clone();

		public static void SetMouseButton(int button, bool held)
		{
			if (Input.held[button] == held) return;
			Input.held[button] = held;
			(held ? down : up)[button] = true;
		}

		public static void SetAxis(string name, float value) => axes[name] = value;

		public static void Clear()
		{
			list = new Touch[0];
			System.Array.Clear(held);
			ResetEdges();
			axes.Clear();
			mousePosition = Vector3.zero;
		}

		internal static void ResetEdges()
		{
			System.Array.Clear(down);
			System.Array.Clear(up);
		}
	}
}
