/*
 * Resumes play. Every entry clears the pause flag and time scale. Only entries straight from
 * GameStateSwitchDay also reset the player, clock and monsters and the per-night prop and power
 * flags, then show UIPlaying. Coming back from a pause only unpauses.
 */
using UnityEngine;

/// <summary>
/// The night runs. Coming from the intro, the night is set up first.
/// </summary>
public class GameStatePlaying : State<GameStateController>
{
	static GameStatePlaying instance;

	public static GameStatePlaying getInstance()
	{
		if (instance == null)
		{
			instance = new GameStatePlaying();
		}
		return instance;
	}

	public override void enter(GameStateController owner)
	{
		owner.isPauseGame = false;
		Time.timeScale = 1;
		if (!owner.stateMachine.isPreState(GameStateSwitchDay.getInstance()))
		{
			return;
		}
		Instance<MainCamera>.instance.init();
		Instance<TimeController>.instance.init();
		Instance<MonsterController>.instance.init();
		for (int i = 0; i < UIPlaying.isUsedProp.Length; i++)
		{
			UIPlaying.isUsedProp[i] = false;
		}
		UIBuyPowerDialog.isBuyedPower = false;
		Platform.flurryEventDaysPlay(TimeController.currentDay);
		Instance<UISwitcher>.instance.changeUI(UIPlaying.instance);
	}
}
