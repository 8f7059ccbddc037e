/*
 * Brings a night to its game-over screen by forcing a clown attack, then checks where the two
 * buttons lead.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : NightTest
{
	void gameOver()
	{
		play();
		monsters.clown.forceAttack();
		// Two seconds after the forced attack the game-over screen is current.
		device.wait(2);
		Assert.Equal(UIGameOver.instance, currentUI);
	}

	[Fact]
	public void ContinuePlaysTheNightAgainThroughTheLoadingScreen()
	{
		gameOver();
		tap(UIGameOver.instance.uiGetter.btnContinue);
		Assert.True(called("flurryEventDaysContinue(1)"));
		device.frame();
		// Continue goes through level 1, the loading screen, reaches level 2 a second later, then
		// shows the intro as at a night's start.
		Assert.Equal(1, Application.loadedLevel);
		device.wait(1);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(UIShowTime.instance, currentUI);
		device.wait(2.5f);
		Assert.Equal(UIPlaying.instance, currentUI);
		Assert.True(isIn(MainCameraStateIdle.getInstance()));
	}

	[Fact]
	public void MainMenuLeavesTheNight()
	{
		gameOver();
		tap(UIGameOver.instance.uiGetter.btnMainMenu);
		Assert.True(called("flurryEventDaysExit(1)"));
		device.wait(0.2f);
		Assert.Equal(0, Application.loadedLevel);
		// No game state controller is left once the menu level loads.
		Assert.Empty(Device.FindAll<GameStateController>());
	}
}
