/*
 * In the dining room only, a click flashes the screen and, 0.6 s later, toggles the camera between
 * hiding in the tree and idle.
 */
using UnityEngine;

public class HideTree : ClickableObject
{
	public override void onClick (Vector3 clickPos)
	{
		if (Instance<MainCamera>.instance.currentRoomType != RoomType.DINING)
			return;

		// The current camera state decides the direction: hide in the tree, or step back out to
		// idle.
		if (!Instance<MainCamera>.instance.stateMachine.isInState (MainCameraStateHideInTree.getInstance ())) {
			UIPlaying.instance.getFlashScreen(true,1.0f);
			Invoke ("hideIn",0.6f);
		}
		else
		{
			UIPlaying.instance.getFlashScreen(true,1.0f);
			Invoke ("getOut",0.6f);
		}	
	}

	private void hideIn()
	{
		Instance<MainCamera>.instance.stateMachine.changeState (MainCameraStateHideInTree.getInstance ());
	}

	private void getOut()
	{
		Instance<MainCamera>.instance.stateMachine.changeState (MainCameraStateIdle.getInstance ());
	}
}
