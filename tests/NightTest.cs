using UnityEngine;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the night on a fresh device: the engine and the game's statics reset, an empty
/// save, and the scenes of the example.
/// </summary>
public abstract class NightTest : System.IDisposable
{
	protected Device device;
	readonly TextWriter console = System.Console.Out;
	readonly StringWriter log = new StringWriter();

	protected NightTest()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "night-test-prefs.txt");
		File.Delete(PlayerPrefs.path);
		System.Console.SetOut(log);
		restart();
	}

	/// <summary>
	/// The engine logs a script's exception and goes on; a test fails on it all the same.
	/// </summary>
	public void Dispose()
	{
		System.Console.SetOut(console);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	/// <summary>
	/// Starts the program again, keeping what was saved.
	/// </summary>
	protected void restart()
	{
		PlayerLoop.Reset();
		typeof(GameController).GetField("isInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		typeof(Platform).GetField("isInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		typeof(MainCamera).GetField("computerDistance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0.5f);
		MyScreen.isInit = false;
		TimeController.currentDay = 1;
		Loading.indexTips = 0;
		UIPause.pauseType = PauseType.DIARY;
		UIPause.shopType = ShopType.PROPS;
		Random.seed = 7;
		device = Device.start();
	}

	/// <summary>
	/// Puts a prop in the save, to be loaded when the night starts.
	/// </summary>
	protected void own(Property property)
	{
		PlayerPrefs.SetInt("property" + (int)property, 1);
	}

	protected void openTray()
	{
		if (!UIPlaying.instance.isPropsShowing)
		{
			tap(UIPlaying.instance.uiGetter.btnProps_Direction);
			device.wait(1.1f);
		}
	}

	protected string tip
	{
		get
		{
			MyText text = Instance<TutorialController>.instance.textTip;
			return text.gameObject.activeInHierarchy ? text.text : null;
		}
	}

	protected MainCamera player { get { return Instance<MainCamera>.instance; } }
	protected GameStateController game { get { return Instance<GameStateController>.instance; } }
	protected MonsterController monsters { get { return Instance<MonsterController>.instance; } }
	protected UIBase currentUI { get { return Instance<UISwitcher>.instance.getCurrentUI(true); } }
	protected UnityPlayerActivity host { get { return UnityPlayerActivity.current; } }

	/// <summary>
	/// Waits out the loading screen and the night's intro.
	/// </summary>
	protected void play()
	{
		device.wait(3.5f);
	}

	/// <summary>
	/// Puts the player at a place of a room, looking along yaw, as if walked there.
	/// </summary>
	protected void standAt(Vector3 position, RoomType room, float yaw)
	{
		player.transform.position = position.setY(0.6f);
		player.transCameraRotation.eulerAngles = new Vector3(0, yaw, 0);
		player.currentRoomType = room;
		device.frame();
	}

	protected void tap(Component thing)
	{
		Vector3 point = player.camera.WorldToScreenPoint(thing.transform.position);
		Assert.True(point.z > 0, thing.name + " is behind the camera");
		device.tap(point.x, point.y);
	}

	protected void tap(MyButton button)
	{
		Vector3 centre = button.getCenterPos();
		device.tap(centre.x * Screen.width, centre.y * Screen.height);
	}

	protected bool isIn(State<MainCamera> state)
	{
		return player.stateMachine.isInState(state);
	}

	protected bool called(string call)
	{
		return host.calls.Contains(call);
	}
}
