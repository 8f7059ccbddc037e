using UnityEngine;

/// <summary>
/// Game over: continue plays the night again through the loading screen, main menu leaves. While an
/// ad it started shows, the buttons wait for it to close.
/// </summary>
public class UIGameOver : UIBase {

	public UIGameOverGetter uiGetter;

	public static UIGameOver instance;

	public void Awake()
	{
		instance = this;
	}

	protected override void internalCreateUI()
	{
		GameObject go = creator.createUI(transform, prefabName);
		if(go != null)
		{
			uiGetter = go.GetComponent<UIGameOverGetter>();
		}
	}

	protected override MonoBehaviour internalGetUIGetter()
	{
		return uiGetter;
	}

	public override void show()
	{
		base.show();
		if(Platform.isFullScreenReady())
		{
			Platform.showFullScreen(false);
			uiGetter.btnContinue.hide();
			uiGetter.btnMainMenu.hide();
		}
	}

	public void onPlatfomFullScreenSmallClosed()
	{
		uiGetter.btnContinue.show();
		uiGetter.btnMainMenu.show();
	}

	public override void onButtonClick(MyButton bt)
	{
		base.onButtonClick(bt);

		if(bt == uiGetter.btnContinue)
		{
			Platform.flurryEventDaysContinue(TimeController.currentDay);
			GameController.loadNextScene(Application.loadedLevel);
		}
		else if(bt == uiGetter.btnMainMenu)
		{
			Platform.flurryEventDaysExit(TimeController.currentDay);
			GameController.loadMenuScene();
		}
	}
}
