using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

/// <summary>
/// The phone: a 800x480 Android screen that runs frames of 1/30 s and plays a device script, one
/// command a line (tap, drag, stick, wait, screen, # comment).
/// </summary>
public class Device
{
	public const float frameTime = 1 / 30f;

	int seenCalls;

	/// <summary>
	/// Sets the phone up, registers the scenes and starts the night as the main menu would.
	/// </summary>
	public static Device start()
	{
		Application.platform = RuntimePlatform.Android;
		Screen.width = 800;
		Screen.height = 480;
		UnityPlayerActivity.current = new UnityPlayerActivity();
		Level.register();
		new GameObject("Platform").AddComponent<Platform>();
		GameController.loadNextScene(2);
		Device device = new Device();
		device.frame();
		return device;
	}

	public void frame()
	{
		PlayerLoop.Frame(frameTime);
	}

	public void wait(float seconds)
	{
		for (float t = 0; t < seconds - frameTime / 2; t += frameTime)
		{
			frame();
		}
	}

	/// <summary>
	/// A finger down this frame, up the next.
	/// </summary>
	public void tap(float x, float y)
	{
		touch(0, new Vector2(x, y), Vector2.zero, TouchPhase.Began);
		touch(0, new Vector2(x, y), Vector2.zero, TouchPhase.Ended);
		Input.SetTouches();
	}

	/// <summary>
	/// A finger put down at from and moved to to over the given seconds.
	/// </summary>
	public void drag(Vector2 from, Vector2 to, float seconds)
	{
		move(0, from, to, seconds);
	}

	/// <summary>
	/// A finger held on the joystick, pushed by offset, for the given seconds.
	/// </summary>
	public void stick(Vector2 offset, float seconds)
	{
		GUITexture stick = Instance<MainCamera>.instance.mJoystick.guiTexture;
		Vector2 centre = new Vector2(stick.transform.position.x * Screen.width + stick.pixelInset.x + stick.pixelInset.width / 2,
			stick.transform.position.y * Screen.height + stick.pixelInset.y + stick.pixelInset.height / 2);
		touch(1, centre, Vector2.zero, TouchPhase.Began);
		touch(1, centre + offset, offset, TouchPhase.Moved);
		for (float t = frameTime; t < seconds - frameTime / 2; t += frameTime)
		{
			touch(1, centre + offset, Vector2.zero, TouchPhase.Stationary);
		}
		touch(1, centre + offset, Vector2.zero, TouchPhase.Ended);
		Input.SetTouches();
	}

	void move(int fingerId, Vector2 from, Vector2 to, float seconds)
	{
		touch(fingerId, from, Vector2.zero, TouchPhase.Began);
		int steps = Mathf.Max(1, Mathf.RoundToInt(seconds / frameTime));
		Vector2 step = (to - from) / steps;
		for (int i = 1; i <= steps; i++)
		{
			touch(fingerId, from + step * i, step, TouchPhase.Moved);
		}
		touch(fingerId, to, Vector2.zero, TouchPhase.Ended);
		Input.SetTouches();
	}

	void touch(int fingerId, Vector2 position, Vector2 delta, TouchPhase phase)
	{
		Touch touch = new Touch();
		touch.fingerId = fingerId;
		touch.position = position;
		touch.deltaPosition = delta;
		touch.phase = phase;
		Input.SetTouches(touch);
		frame();
	}

	/// <summary>
	/// Runs one line of a device script; screen returns what it shows, the others null.
	/// </summary>
	public string run(string line)
	{
		string[] words = line.Trim().Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
		{
			return null;
		}
		float[] n = new float[words.Length - 1];
		for (int i = 1; i < words.Length; i++)
		{
			n[i - 1] = float.Parse(words[i], CultureInfo.InvariantCulture);
		}
		switch (words[0])
		{
			case "tap": tap(n[0], n[1]); break;
			case "drag": drag(new Vector2(n[0], n[1]), new Vector2(n[2], n[3]), n[4]); break;
			case "stick": stick(new Vector2(n[0], n[1]), n[2]); break;
			case "wait": wait(n[0]); break;
			case "screen": return screen();
			default: throw new System.ArgumentException("unknown command: " + line);
		}
		return null;
	}

	/// <summary>
	/// What the screen shows: the current UI, room and night, every visible text and button, and the
	/// screen point of each clickable thing in view; then what the game asked of the host since the
	/// last look.
	/// </summary>
	public string screen()
	{
		StringBuilder s = new StringBuilder();
		s.AppendFormat(CultureInfo.InvariantCulture, "== screen at {0:0.0} s, scene {1}\n", Time.realtimeSinceStartup, Application.loadedLevel);
		if (Instance<UISwitcher>.instance != null && Instance<MainCamera>.instance != null)
		{
			UIBase ui = Instance<UISwitcher>.instance.getCurrentUI(true);
			MainCamera player = Instance<MainCamera>.instance;
			s.AppendFormat("UI {0}, room {1}, night {2}, player {3}{4}\n", ui == null ? "none" : ui.name, player.currentRoomType,
				TimeController.currentDay, cameraState(player), Instance<GameStateController>.instance.isPauseGame ? ", paused" : "");
		}
		foreach (GUIText text in FindAll<GUIText>())
		{
			if (!string.IsNullOrEmpty(text.text))
			{
				s.AppendFormat("text \"{0}\" at {1}\n", text.text, pixel(text.transform.position + (Vector3)new Vector2(text.pixelOffset.x / Screen.width, text.pixelOffset.y / Screen.height)));
			}
		}
		foreach (MyButton button in FindAll<MyButton>())
		{
			s.AppendFormat("button {0} at {1} showing {2}\n", button.name, pixel(button.getCenterPos()), button.guiTexture.texture.name);
		}
		if (Instance<MainCamera>.instance != null)
		{
			Camera camera = Instance<MainCamera>.instance.camera;
			foreach (ClickableObject thing in FindAll<ClickableObject>())
			{
				Vector3 point = camera.WorldToScreenPoint(thing.transform.position);
				if (point.z > 0 && point.z < camera.farClipPlane && point.x >= 0 && point.x <= Screen.width && point.y >= 0 && point.y <= Screen.height)
				{
					s.AppendFormat(CultureInfo.InvariantCulture, "thing {0} at ({1:0}, {2:0}), {3:0.0} away\n", thing.name, point.x, point.y,
						Vector3.Distance(thing.transform.position, Instance<MainCamera>.instance.transform.position));
				}
			}
		}
		if (UnityPlayerActivity.current != null)
		{
			List<string> calls = UnityPlayerActivity.current.calls;
			for (; seenCalls < calls.Count; seenCalls++)
			{
				s.AppendLine("host " + calls[seenCalls]);
			}
		}
		return s.ToString();
	}

	static string cameraState(MainCamera player)
	{
		State<MainCamera>[] states = { MainCameraStateIdle.getInstance(), MainCameraStateHideInBed.getInstance(), MainCameraStateHideInBox.getInstance(),
			MainCameraStateHideInTree.getInstance(), MainCameraStateHideInMask.getInstance(), MainCameraStateWatchMonitor.getInstance(), MainCameraStateBeingAttacked.getInstance() };
		foreach (State<MainCamera> state in states)
		{
			if (player.stateMachine != null && player.stateMachine.isInState(state))
			{
				return state.GetType().Name.Replace("MainCameraState", "");
			}
		}
		return "-";
	}

	static string pixel(Vector3 screenFraction)
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:0}, {1:0})", screenFraction.x * Screen.width, screenFraction.y * Screen.height);
	}

	public static List<T> FindAll<T>() where T : Object
	{
		List<T> found = new List<T>();
		foreach (Object o in Object.FindObjectsOfType(typeof(T)))
		{
			found.Add((T)o);
		}
		return found;
	}
}
