/*
 * Checks the path from loading to playing: the tip on the loading screen, the tip cycle, the first
 * night's intro and the move to the next night at 6 AM.
 */
using UnityEngine;
using Xunit;

public class NightStartTests : NightTest
{
	[Fact]
	public void LoadingScreenShowsATipThenLoadsTheNight()
	{
		// The constructor's Device.start leaves the loading screen, level 1, current; one frame
		// loads level 2.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("SURVEILLANCE ROOM can use the computer", device.screen());
		device.frame();
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TheThirteenthLoadShowsTheFirstTipAgain()
	{
		// The loop makes loads 2 through 13, twelve after the one at start, and leaves the loading
		// screen up with the first tip.
		for (int load = 2; load <= 13; load++)
		{
			GameController.loadNextScene(2);
			device.frame();
		}
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("SURVEILLANCE ROOM can use the computer", Device.FindAll<Loading>()[0].txtLoading.text);
	}

	[Fact]
	public void NightStartsWithItsIntroThenThePlayingScreenAtTheBornPlace()
	{
		device.wait(1);
		Assert.Equal(UIShowTime.instance, currentUI);
		Assert.Equal("NIGHT 1", UIShowTime.instance.uiGetter.textNight.text);
		Assert.True(game.isPauseGame);
		// The intro holds the game paused from the first second to 3.5 seconds; playing then
		// begins at 11 PM.
		device.wait(2.5f);
		Assert.Equal(UIPlaying.instance, currentUI);
		Assert.False(game.isPauseGame);
		Assert.Equal("11 PM", UIPlaying.instance.uiGetter.textTime.text);
		Assert.Equal(RoomType.BEDROOM_1, player.currentRoomType);
		Assert.Equal(Global.cameraPostion_Born[0], player.transform.position);
		Assert.True(isIn(MainCameraStateIdle.getInstance()));
		Assert.True(called("SetNotification(1, " + Global.notification[0] + ")"));
		Assert.True(called("flurryEventDaysPlay(1)"));
		device.wait(1.6f);
		// hideFakeLoading is called within 1.6 seconds more.
		Assert.True(called("hideFakeLoading()"));
	}

	[Fact]
	public void ANightPlayedTo6AMStartsTheNextThroughItsIntro()
	{
		play();
		standAt(new Vector3(5, 0, -5), RoomType.BEDROOM_1, 150);
		// Hidden in the bed, the player waits out the whole night.
		tap(Device.FindAll<Bed>().Find(b => b.numBed == 2));
		device.wait(Global.timeOfOneHour);
		Assert.Equal("12 AM", UIPlaying.instance.uiGetter.textTime.text);
		// Half a second short of seven hours after the tap, night 2's intro is already up; three
		// seconds later night 2 is playing from 11 PM.
		device.wait(Global.timeOfOneHour * 6 - 0.5f);
		Assert.Equal(UIShowTime.instance, currentUI);
		Assert.Equal("NIGHT 2", UIShowTime.instance.uiGetter.textNight.text);
		Assert.True(called("flurryEventDaysSuccess(1)"));
		device.wait(3);
		Assert.Equal(UIPlaying.instance, currentUI);
		Assert.Equal("11 PM", UIPlaying.instance.uiGetter.textTime.text);
		Assert.True(called("flurryEventDaysPlay(2)"));
		Assert.True(isIn(MainCameraStateIdle.getInstance()));
	}
}
