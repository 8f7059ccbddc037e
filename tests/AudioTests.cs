/*
 * Plays the game through the NightTest helpers (play, tap, device.wait) and checks AudioController
 * as a player would meet it. One test checks that a looping sound stops in the pause menu, comes
 * back on leaving it, and stays off after the sound setting is toggled. Another checks that a
 * sound started before the pause has ended by the time the wait is over, though timeScale is 0.
 * The last checks that the radio follows GameData.isMusicOn, and that isPlaying and stop act on
 * the radio but not on the monkey sound.
 */
using UnityEngine;
using Xunit;

public class AudioTests : NightTest
{
	AudioController audio { get { return Instance<AudioController>.instance; } }

	[Fact]
	public void LoopingSoundsStopInThePauseMenuAndComeBackAsTheSettingsAllow()
	{
		play();
		audio.play(AudioType.ELEC);
		Assert.Contains(audio.audioElec, audio.loopList_Sound);
		device.wait(2);
		Assert.True(audio.audioElec.isPlaying);

		tap(UIPlaying.instance.uiGetter.btnOptions);
		Assert.False(audio.audioElec.isPlaying);
		tap(UIPause.instance.uiGetter.btnBack);
		Assert.True(audio.audioElec.isPlaying);

		tap(UIPlaying.instance.uiGetter.btnOptions);
		tap(UIPause.instance.uiGetter.btnSettingOption);
		tap(UIPause.instance.uiGetter.btnSound);
		// After btnSound in the settings, leaving the menu keeps the loop silent, and a new door
		// sound does not start either.
		tap(UIPause.instance.uiGetter.btnBack);
		Assert.False(audio.audioElec.isPlaying);
		audio.play(AudioType.DOOR_OPEN);
		Assert.False(audio.audioOpenDoor.isPlaying);
	}

	[Fact]
	public void ASoundStartedBeforeThePauseEndsDuringIt()
	{
		play();
		audio.play(AudioType.CRY);
		tap(UIPlaying.instance.uiGetter.btnOptions);
		Assert.Equal(0, Time.timeScale);
		// Time.timeScale is 0 here, yet after 1.1 seconds the cry and the pause tap's click are
		// both expected to have ended.
		device.wait(1.1f);
		Assert.False(audio.isPlaying(AudioType.CRY));
		Assert.False(audio.audioClickButton.isPlaying);
	}

	[Fact]
	public void TheRadioIsMusicAndOnlyItsOwnKindsAreReportedOrStopped()
	{
		play();
		GameData.isMusicOn = false;
		audio.play(AudioType.RAIDO);
		Assert.False(audio.isPlaying(AudioType.RAIDO));
		GameData.isMusicOn = true;
		audio.play(AudioType.RAIDO);
		Assert.True(audio.isPlaying(AudioType.RAIDO));
		audio.play(AudioType.MONKEY);
		Assert.True(audio.audioMonkey.isPlaying);
		Assert.False(audio.isPlaying(AudioType.MONKEY));
		audio.stop(AudioType.MONKEY);
		Assert.True(audio.audioMonkey.isPlaying);
		audio.stop(AudioType.RAIDO);
		Assert.False(audio.isPlaying(AudioType.RAIDO));
	}
}
