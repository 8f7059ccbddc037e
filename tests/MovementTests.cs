/*
 * Checks walking and looking on touch and on the desktop, through the test device and the input it
 * drives.
 */
using UnityEngine;
using Xunit;

public class MovementTests : NightTest
{
	[Fact]
	public void OnAndroidTheStickWalksAndAFingerOnTheScreenLooks()
	{
		play();
		device.stick(new Vector2(0, 60), 1);
		Assert.InRange(player.transform.position.z, -2.1f, -1.9f);
		// One second on the stick moves z to about -2 and keeps x at 4.
		Assert.Equal(4, player.transform.position.x, 2);

		device.drag(new Vector2(400, 300), new Vector2(480, 300), 0.5f);
		Assert.InRange(player.transCameraRotation.eulerAngles.y, 8.9f, 9.1f);
		device.drag(new Vector2(400, 300), new Vector2(400, 200), 0.5f);
		// An 80-pixel drag right turns the view about 9 degrees; a 100-pixel drag down tilts it
		// about 12.5.
		Assert.InRange(player.transCameraRotation.eulerAngles.x, 12.4f, 12.6f);
	}

	[Fact]
	public void OnTheDesktopTheKeysWalkAndTheRightButtonLooks()
	{
		play();
		// With the platform set to the Windows editor, the Vertical axis walks and the right mouse
		// button looks.
		Application.platform = RuntimePlatform.WindowsEditor;
		Input.SetAxis("Vertical", 1);
		device.wait(1);
		Input.SetAxis("Vertical", 0);
		Assert.InRange(player.transform.position.z, -2.1f, -1.9f);
		Assert.Equal(0.6f, player.transform.position.y, 3);

		Input.mousePosition = new Vector3(400, 300, 0);
		Input.SetMouseButton(1, true);
		device.frame();
		Input.mousePosition = new Vector3(320, 300, 0);
		device.frame();
		Input.SetMouseButton(1, false);
		// An 80-pixel move left with the right button held turns to 351, the same 9 degrees per 80
		// pixels as the touch drag.
		Assert.InRange(player.transCameraRotation.eulerAngles.y, 350.9f, 351.1f);
	}

	[Fact]
	public void TouchesOnButtonsAndWhileHidingDoNotTurnTheView()
	{
		play();
		device.drag(new Vector2(30, 447), new Vector2(56, 447), 0.5f);
		// A drag that starts at (30, 447) leaves the view unturned.
		Assert.Equal(0, player.transCameraRotation.eulerAngles.y, 3);
		player.isFreezeRotation = true;
		device.drag(new Vector2(400, 300), new Vector2(480, 300), 0.5f);
		// With rotation frozen, a drag in the middle of the screen does not turn it either.
		Assert.Equal(0, player.transCameraRotation.eulerAngles.y, 3);
	}
}
