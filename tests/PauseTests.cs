/*
 * Drives the pause screen reached from the playing screen's options button. It covers pausing and
 * resuming, turning diary pages, the settings switches and credits, buying a prop with tickets,
 * leaving to the main menu, and the brightness slider. Every test starts through pause(), which
 * plays the night and taps options. Widgets are read through view, so each lookup goes to the
 * current UIPause instance. Several tests end with a restart or a return to playing, to check that
 * the choice outlasts the menu.
 */
using UnityEngine;
using Xunit;

public class PauseTests : NightTest
{
	/// <summary>
	/// Read on each access, so it follows UIPause.instance after play instead of holding an earlier
	/// value.
	/// </summary>
	UIPauseGetter view { get { return UIPause.instance.uiGetter; } }

	/// <summary>
	/// Shared entry for every test here; the assert fails a test early if options did not open the
	/// pause menu.
	/// </summary>
	void pause()
	{
		play();
		tap(UIPlaying.instance.uiGetter.btnOptions);
		Assert.Equal(UIPause.instance, currentUI);
	}

	[Fact]
	public void TheOptionsButtonPausesTheNightUntilBack()
	{
		pause();
		Assert.True(game.isPauseGame);
		Assert.Equal(0, Time.timeScale);
		Assert.True(view.textNoCollect.gameObject.activeInHierarchy);
		Assert.True(called("showFeatureView()"));
		// With the time scale at 0, the monkey must not move during 20 seconds of waiting.
		Vector3 monkey = monsters.monkey.transform.position;
		device.wait(20);
		Assert.Equal(monkey, monsters.monkey.transform.position);

		tap(view.btnBack);
		Assert.Equal(UIPlaying.instance, currentUI);
		Assert.False(game.isPauseGame);
		Assert.Equal(1, Time.timeScale);
		// Resuming restores a time scale of 1 and asks the host to close the feature view opened
		// on pause.
		Assert.True(called("closeFeatureView()"));
	}

	[Fact]
	public void DiaryPagesTurnBetweenTheCollectedOnesAndStopAtTheEnds()
	{
		// Only pages 0 and 2 are marked collected, so the menu opens on page 0 and Next skips page
		// 1.
		PlayerPrefs.SetInt("diary0", 1);
		PlayerPrefs.SetInt("diary2", 1);
		pause();
		Assert.Equal(Global.Diary[0], view.diaryFreeze.textDiary.text);
		Assert.False(view.btnDiaryPre.gameObject.activeInHierarchy);
		Assert.True(view.btnDiaryNext.gameObject.activeInHierarchy);

		tap(view.btnDiaryNext);
		Assert.Equal(2, UIPause.instance.currentDiaryIndex);
		Assert.Equal(Global.Diary[2], view.diaryFreeze.textDiary.text);
		Assert.True(UIPause.instance.isDiaryAnimationing());
		// Page 2 is the last collected page, so Next hides and Pre shows.
		Assert.False(view.btnDiaryNext.gameObject.activeInHierarchy);
		Assert.True(view.btnDiaryPre.gameObject.activeInHierarchy);
		// 1.2 s lets the page-turn animation finish before the next tap.
		device.wait(1.2f);
		Assert.False(UIPause.instance.isDiaryAnimationing());

		tap(view.btnDiaryPre);
		Assert.Equal(0, UIPause.instance.currentDiaryIndex);
		// Right after a tap the new text is on the animating page, not on the frozen one.
		Assert.Equal(Global.Diary[0], view.diaryAnimation.textDiary.text);
	}

	[Fact]
	public void TheSettingsSwitchMusicSoundAndNotificationsKeptAfterARestartAndShowTheCredits()
	{
		pause();
		tap(view.btnSettingOption);
		Assert.Equal(PauseType.SETTING, UIPause.pauseType);
		Assert.True(view.ojSetting.activeInHierarchy);
		tap(view.btnMusic);
		Assert.False(GameData.isMusicOn);
		Assert.True(view.imgMusicCloseTag.gameObject.activeInHierarchy);
		tap(view.btnSound);
		Assert.False(GameData.isSoundOn);
		tap(view.btnNotification);
		Assert.False(GameData.isNotification);
		Assert.True(view.imgNotificationTag.gameObject.activeInHierarchy);

		tap(view.btnCredits);
		Assert.True(view.ojCredits.activeInHierarchy);
		// A tap on the music button while the credits are open must leave music off.
		tap(view.btnMusic);
		Assert.False(GameData.isMusicOn);
		tap(view.btnExitCredits);
		Assert.False(view.ojCredits.activeInHierarchy);

		restart();
		play();
		// All three switches read back off after the restart.
		Assert.False(GameData.isMusicOn || GameData.isSoundOn || GameData.isNotification);
	}

	[Fact]
	public void TheShopSellsAPropForATicketAndSaysWhenThereIsNone()
	{
		pause();
		tap(view.btnShopOptions);
		Assert.True(view.ojProps.activeInHierarchy);
		// A fresh night starts with no tickets; buying at 0 is refused in the dialog, and Cancel
		// returns to pause.
		Assert.Equal("0", view.textTicketCount.text);
		tap(view.btnProps[0]);
		Assert.Equal(UIBuyPropDialog.instance, currentUI);
		tap(UIBuyPropDialog.instance.uiGetter.btnOK);
		Assert.Equal("Not enough tickets", UIBuyPropDialog.instance.uiGetter.textContent.text);
		tap(UIBuyPropDialog.instance.uiGetter.btnCancel);
		Assert.Equal(UIPause.instance, currentUI);

		// With one ticket, the first shop slot offers a DOLL; OK spends the ticket and adds one
		// DOLL to properyList.
		host.ticketCount = 1;
		tap(view.btnProps[0]);
		Assert.Equal("Buy one DOLL for 1 ticket?", UIBuyPropDialog.instance.uiGetter.textContent.text);
		tap(UIBuyPropDialog.instance.uiGetter.btnOK);
		Assert.Equal(0, host.ticketCount);
		Assert.Equal(1, GameData.properyList[(int)Property.DOLL]);
		Assert.True(called("flurryEventPropsBuy(1)"));
		Assert.Equal(UIPause.instance, currentUI);
		Assert.Equal("0", view.textTicketCount.text);

		tap(view.btnBack);
		// Back on the playing screen, the bought doll shows up in the prop tray.
		openTray();
		Assert.True(UIPlaying.instance.uiGetter.btnProps[(int)Property.DOLL].gameObject.activeInHierarchy);
	}

	[Fact]
	public void MainMenuAsksFirstThenLeavesTheNight()
	{
		pause();
		tap(view.btnToMain);
		// The confirm step reuses the buy-prop dialog.
		Assert.Equal(UIBuyPropDialog.instance, currentUI);
		tap(UIBuyPropDialog.instance.uiGetter.btnOK);
		// Time runs again before the main-menu scene, level 0, loads within 0.2 s.
		Assert.Equal(1, Time.timeScale);
		Assert.True(called("flurryEventDaysExit(1)"));
		device.wait(0.2f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheBrightnessSliderOpensFromTheSettingsAndSetsTheScreen()
	{
		pause();
		tap(view.btnSettingOption);
		tap(view.btnBrightness);
		Assert.Equal(UIPlaying.instance, currentUI);
		UIPlayingGetter playing = UIPlaying.instance.uiGetter;
		Assert.True(playing.btnBrightness.gameObject.activeInHierarchy);
		Assert.True(game.isPauseGame);
		// The slider spans x 0.17 to 0.75 of the screen; a brightness of 0.5 puts the knob at 0.17
		// + 0.29 = 0.46.
		Assert.Equal(0.17f + 0.58f * 0.5f, playing.btnBrightness.transform.position.x, 3);

		Vector3 knob = playing.btnBrightness.getCenterPos();
		// Drag target for 0.6: 800 × (0.17 + 0.348) = 414.4 px, plus 21 px gives 435.4 px, at the
		// knob's own height.
		device.drag(new Vector2(knob.x * 800, knob.y * 480), new Vector2(21 + 800 * (0.17f + 0.58f * 0.6f), knob.y * 480), 0.5f);
		Assert.Equal(0.6f, host.brightness, 2);

		tap(playing.btnBrightnessOK);
		Assert.False(playing.btnBrightness.gameObject.activeInHierarchy);
		Assert.False(game.isPauseGame);
		// OK hides the slider, unpauses and shows this tip.
		Assert.Equal("Find the surveillance room before the clown finds you", tip);
	}
}
