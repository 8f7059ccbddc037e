/*
 * Tests the widgets underneath the screens: button states and scaling, finger locks for
 * multi-touch buttons, a slider built by hand from plain GameObjects, and how MyScreen's size
 * detection sets the scale, quality level and image sizes. Touch points are written in 800 × 480
 * pixels. 1600 × 960 is twice that size and gives a screenScale of (2, 2).
 */
using UnityEngine;
using Xunit;

public class WidgetTests : NightTest
{
	/// <summary>
	/// Builds one Touch value for Input.SetTouches; only the id, position and phase are set.
	/// </summary>
	Touch finger(int id, Vector2 position, TouchPhase phase)
	{
		Touch touch = new Touch();
		touch.fingerId = id;
		touch.position = position;
		touch.phase = phase;
		return touch;
	}

	[Fact]
	public void ADisabledButtonIgnoresTaps()
	{
		play();
		MyButton options = UIPlaying.instance.uiGetter.btnOptions;
		// While disabled the button ignores the tap; set back to Normal, the same tap opens pause.
		options.setState(ButtonState.Disable);
		tap(options);
		Assert.Equal(UIPlaying.instance, currentUI);
		options.setState(ButtonState.Normal);
		tap(options);
		Assert.Equal(UIPause.instance, currentUI);
	}

	[Fact]
	public void AScaledButtonShrinksWhilePressedAndGetsItsSizeBack()
	{
		play();
		MyButton options = UIPlaying.instance.uiGetter.btnOptions;
		Vector3 size = options.transform.localScale;
		// With ChangeScale, Pressed swaps in activedScale and Normal restores the saved scale.
		options.activedType = ButtonActivedType.ChangeScale;
		options.setState(ButtonState.Pressed);
		Assert.Equal(options.activedScale, options.transform.localScale);
		options.setState(ButtonState.Normal);
		Assert.Equal(size, options.transform.localScale);
	}

	[Fact]
	public void AMultiTouchButtonLocksItsFingerUntilItLifts()
	{
		play();
		MyButton options = UIPlaying.instance.uiGetter.btnOptions;
		options.isMultiTouch = true;
		Vector3 centre = options.getCenterPos();
		Vector2 point = new Vector2(centre.x * 800, centre.y * 480);
		// Finger 3 begins on the button's centre; the button takes that finger and TouchHelper
		// locks it until it ends, and the release opens pause.
		Input.SetTouches(finger(3, point, TouchPhase.Began));
		device.frame();
		Assert.Equal(3, options.getFingerId());
		Assert.True(Instance<TouchHelper>.instance.isTouchLocked(3));
		Input.SetTouches(finger(3, point, TouchPhase.Ended));
		device.frame();
		Assert.False(Instance<TouchHelper>.instance.isTouchLocked(3));
		Assert.Equal(UIPause.instance, currentUI);

		tap(UIPause.instance.uiGetter.btnBack);
		// A lock with no touch left is cleared within 1.1 s.
		Instance<TouchHelper>.instance.lockTouch(5);
		Input.SetTouches();
		device.wait(1.1f);
		Assert.False(Instance<TouchHelper>.instance.isTouchLocked(5));
	}

	[Fact]
	public void ASliderFollowsTheFingerDraggingItsHolder()
	{
		play();
		GameObject go = new GameObject("slider");
		MySlider slider = go.AddComponent<MySlider>();
		GameObject holder = new GameObject("holder");
		// The holder is a 40 px square at x 0.5, so the drag below starts on it at 420 px; the bar
		// is 400 px wide, starting at x 0.25.
		holder.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 40, 40);
		holder.transform.position = new Vector3(0.5f, 0.5f, 1);
		slider.btHolder = holder.AddComponent<MyButton>();
		GameObject progress = new GameObject("progress");
		progress.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 400, 20);
		progress.transform.position = new Vector3(0.25f, 0.5f, 1);
		slider.imgProgress = progress.AddComponent<MyImage>();
		slider.btHolder.init();
		slider.postInit();
		device.frame();

		// Dragging 40 px, a tenth of the 400 px bar, gives a progress of 0.1; the holder is placed
		// at 0.25 + 0.1 × 0.5 = 0.30, and the bar shows 40 px.
		device.drag(new Vector2(420, 260), new Vector2(460, 260), 0.5f);
		Assert.Equal(0.1f, slider.currentProgress, 3);
		// When the finger lifts, sliding ends and the holder takes input again.
		Assert.False(slider.isSliding);
		Assert.False(slider.btHolder.isIgnoreInput);
		Assert.Equal(0.25f + 0.05f, holder.transform.position.x, 3);
		Assert.Equal(40, progress.guiTexture.pixelInset.width, 3);
	}

	[Fact]
	public void TheScreenSizeSetsTheScaleQualityAndImageSizes()
	{
		Screen.width = 1600;
		Screen.height = 960;
		MyScreen.init();
		Assert.Equal(new Vector2(2, 2), MyScreen.screenScale);
		Assert.Equal(QualityLevel.HIGH, MyScreen.qualityLevel);
		// At scale 2 an instantiated image is twice the asset's width, and it can switch to its
		// second texture and back.
		MyImage map = Object.Instantiate(Resources.Load("imgMap1", typeof(MyImage))) as MyImage;
		Rect asset = ((MyImage)Resources.Load("imgMap1", typeof(MyImage))).guiTexture.pixelInset;
		Assert.Equal(asset.width * 2, map.guiTexture.pixelInset.width);
		Assert.True(map.isOriginTexture());
		map.changeToSecondTexture();
		Assert.True(map.isSecondTexture());
		map.changeToOriginTexture();
		Assert.True(map.isOriginTexture());

		// isInit is cleared so that init runs again for 960 × 540, which gives MIDDLE quality.
		MyScreen.isInit = false;
		Screen.width = 960;
		Screen.height = 540;
		MyScreen.init();
		Assert.Equal(QualityLevel.MIDDLE, MyScreen.qualityLevel);
	}

	[Fact]
	public void ALowQualityPhoneBuildsTheMonitorViewOnlyWhileItShows()
	{
		// 640 × 384 gives LOW quality, where the monitor view is not loaded at start.
		Screen.width = 640;
		Screen.height = 384;
		play();
		Assert.Equal(QualityLevel.LOW, MyScreen.qualityLevel);
		Assert.False(UIMonitor.instance.isLoadAtStart);
		Assert.Null(UIMonitor.instance.uiGetter);
		standAt(new Vector3(11.5f, 0, 10.5f), RoomType.MONITOR, 180);
		// Using the computer builds the monitor view; Back drops it, and after one frame no
		// UIMonitorGetter remains, since Unity destroys objects at the end of the frame.
		tap(Device.FindAll<Computer>()[0]);
		device.wait(0.5f);
		Assert.NotNull(UIMonitor.instance.uiGetter);
		tap(UIMonitor.instance.uiGetter.btnBack);
		Assert.Null(UIMonitor.instance.uiGetter);
		device.frame();
		Assert.Empty(Device.FindAll<UIMonitorGetter>());
	}
}
