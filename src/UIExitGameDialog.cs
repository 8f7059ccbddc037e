using UnityEngine;

/// <summary>
/// The quit step: when the host's exit ad closes, the game quits. It has no view.
/// </summary>
public class UIExitGameDialog : UIBase {

	public static UIExitGameDialog instance;

	public void Awake()
	{
		instance = this;
	}

	public void onPlatfomFullScreenSmallClosed()
	{
		Application.Quit();
	}
}
