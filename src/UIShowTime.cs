using UnityEngine;

/// <summary>
/// The night's intro: "NIGHT n", then the night starts once the host's ad closes, or after 2 s when
/// there is no ad.
/// </summary>
public class UIShowTime : UIBase {

	public UIShowTimeGetter uiGetter;

	public static UIShowTime instance;

	public void Awake()
	{
		instance = this;
	}

	protected override void internalCreateUI()
	{
		GameObject go = creator.createUI(transform, prefabName);
		if(go != null)
		{
			uiGetter = go.GetComponent<UIShowTimeGetter>();
		}
	}

	protected override MonoBehaviour internalGetUIGetter()
	{
		return uiGetter;
	}

	public override void show()
	{
		base.show();
		uiGetter.textNight.text = "NIGHT " + TimeController.currentDay;
		if(Platform.isFullScreenReady())
		{
			Platform.showFullScreen(false);
		}
		else
		{
			Invoke("toPlaying", 2);
		}
	}

	public void onPlatfomFullScreenSmallClosed()
	{
		toPlaying();
	}

	void toPlaying()
	{
		Instance<GameStateController>.instance.stateMachine.changeState(GameStatePlaying.getInstance());
	}
}
