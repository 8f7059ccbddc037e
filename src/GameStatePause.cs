/*
 * Marks the owner paused and sets Time.timeScale to 0 until resumeGame or GameStatePlaying sets it
 * back to 1.
 */
using UnityEngine;

public class GameStatePause : State<GameStateController>
{
	static GameStatePause instance;

	public static GameStatePause getInstance()
	{
		if (instance == null)
		{
			instance = new GameStatePause();
		}
		return instance;
	}

	public override void enter(GameStateController owner)
	{
		owner.isPauseGame = true;
		Time.timeScale = 0;
	}
}
