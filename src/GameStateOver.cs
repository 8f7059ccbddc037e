/*
 * Reports the current night through Platform's fail event and switches to UIGameOver; one lazily
 * made instance is shared by all callers.
 */
using UnityEngine;

public class GameStateOver : State<GameStateController>
{
	static GameStateOver instance;

	public static GameStateOver getInstance()
	{
		if (instance == null)
		{
			instance = new GameStateOver();
		}
		return instance;
	}

	public override void enter(GameStateController owner)
	{
		Platform.flurryEventDaysFail(TimeController.currentDay);
		Instance<UISwitcher>.instance.changeUI(UIGameOver.instance);
	}
}
