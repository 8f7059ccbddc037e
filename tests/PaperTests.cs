/*
 * Exercises the papers that can be collected during a night: a diary page, a night's map and a
 * ticket. Each test stands the player at a fixed spot, taps the paper and checks the screen and
 * the saved flags. It then restarts and plays again to prove the pickup survives a restart.
 */
using UnityEngine;
using Xunit;

public class PaperTests : NightTest
{
	[Fact]
	public void ADiaryIsKeptAndOpensThePauseMenuAtItsPageEvenAfterARestart()
	{
		play();
		// The first diary page; its collected state is read back after the restart below.
		Paper diary = Instance<TimeController>.instance.diarys[0];
		standAt(new Vector3(6, 0, -3.5f), RoomType.BEDROOM_1, 0);
		tap(diary);
		Assert.False(diary.gameObject.active);
		Assert.Equal(UIPause.instance, currentUI);
		Assert.Equal(PauseType.DIARY, UIPause.pauseType);
		// A time scale of 0 is how the pause freezes the night.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(Global.Diary[0], UIPause.instance.uiGetter.diaryFreeze.textDiary.text);
		Assert.True(called("flurryEventCollectDiary(1)"));

		// After restart and play the page stays hidden and the pause menu still shows it, so the
		// collection must have been saved, not only hidden in this scene.
		restart();
		play();
		Assert.False(Instance<TimeController>.instance.diarys[0].gameObject.active);
		tap(UIPlaying.instance.uiGetter.btnOptions);
		Assert.Equal(UIPause.instance, currentUI);
		Assert.Equal(Global.Diary[0], UIPause.instance.uiGetter.diaryFreeze.textDiary.text);
		// The not-collected notice stays hidden because a page now exists.
		Assert.False(UIPause.instance.uiGetter.textNoCollect.gameObject.activeInHierarchy);
	}

	[Fact]
	public void TheMapOfTheThirdNightOpensTheTopRoomDoorForTheNightsAfter()
	{
		// Day 3 matches index 2 of mapList and imgMaps, and the event count 3.
		TimeController.currentDay = 3;
		play();
		Assert.True(game.getDoor(18).isFreeze);
		standAt(new Vector3(10, 0, 3.5f), RoomType.CLOTHE, 180);
		tap(Instance<TimeController>.instance.map);
		Assert.True(GameData.mapList[2]);
		Assert.Equal(PauseType.MAP, UIPause.pauseType);
		Assert.True(UIPause.instance.uiGetter.imgMaps[2].gameObject.activeInHierarchy);
		Assert.Null(UIPause.instance.uiGetter.imgMaps[0]);
		Assert.False(game.getDoor(18).isFreeze);
		Assert.True(called("flurryEventCollectMap(3)"));

		restart();
		// On day 4 door 18 stays open, so the unlock carried over to the nights after.
		TimeController.currentDay = 4;
		play();
		Assert.False(game.getDoor(18).isFreeze);
	}

	[Fact]
	public void ATicketAddsToTheHostsCountShownForTwoSecondsAndIsGoneAfterARestart()
	{
		play();
		standAt(new Vector3(2, 0, 3.5f), RoomType.DINING, 180);
		tap(Device.FindAll<Paper>().Find(p => p.type == Type.TICKET));
		Assert.Equal(1, host.ticketCount);
		Assert.True(GameData.ticketList[0]);
		Assert.Equal("1", UIPlaying.instance.uiGetter.textTicketCount.text);
		Assert.True(UIPlaying.instance.uiGetter.textTicketCount.gameObject.activeInHierarchy);
		// 2.1 s is just past the two seconds the count stays visible.
		device.wait(2.1f);
		Assert.False(UIPlaying.instance.uiGetter.textTicketCount.gameObject.activeInHierarchy);

		restart();
		play();
		Assert.False(Instance<TimeController>.instance.ticket.gameObject.active);
	}
}
