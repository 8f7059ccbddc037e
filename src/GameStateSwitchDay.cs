using UnityEngine;

/// <summary>
/// Between nights: past night 7 the ending is reached, else the night's intro shows.
/// </summary>
public class GameStateSwitchDay : State<GameStateController>
{
	static GameStateSwitchDay instance;

	public static GameStateSwitchDay getInstance()
	{
		if (instance == null)
		{
			instance = new GameStateSwitchDay();
		}
		return instance;
	}

	public override void enter(GameStateController owner)
	{
		if (TimeController.currentDay > 7)
		{
			Platform.flurryEventEnding(TimeController.currentDay);
			GameController.loadMenuScene();
			return;
		}
		owner.isPauseGame = true;
		Instance<UISwitcher>.instance.changeUI(UIShowTime.instance);
	}
}
