/*
 * Drives doors through the test device: taps on doors seen from the player's camera, walks on the
 * stick and timed waits, then checks door animations, the hand, tips, sounds, room changes and the
 * host calls the game makes. Each test first waits out the intro with play, and most use standAt
 * so the target door is in front of the camera.
 */
using UnityEngine;
using Xunit;

public class DoorTests : NightTest
{
	Door door(int index)
	{
		return game.getDoor(index);
	}

	[Fact]
	public void ATappedDoorOpensBehindTheHandAndWalkingThroughChangesTheRoom()
	{
		play();
		// Walking forward for 1.2 seconds brings the player near enough for door 0 to take the
		// tap; from the born place the same tap does nothing, as the last test shows.
		device.stick(new Vector2(0, 60), 1.2f);
		tap(door(0));
		Assert.True(game.hand.gameObject.active);
		// Within 0.3 seconds the hand is gone and the door is animating, yet the first-open-door
		// event is still unsent; it is sent only once the player walks through at the next step.
		device.wait(0.3f);
		Assert.False(game.hand.gameObject.active);
		Assert.True(door(0).animation.isPlaying);
		Assert.True(called("flurryEventFirstOpenDoor()") == false);

		device.stick(new Vector2(0, 60), 1.5f);
		Assert.Equal(RoomType.DINING, player.currentRoomType);
		Assert.True(called("flurryEventFirstOpenDoor()"));
		device.wait(6);
		Assert.Equal(RoomType.DINING, player.currentRoomType);
		// Six seconds later the player is still in the dining room and no onClosed call is left
		// pending.
		Assert.False(door(0).IsInvoking("onClosed"));
	}

	[Fact]
	public void TheDoorSoundIsLoudInItsRoomsHalfNextDoorAndLowFarAway()
	{
		play();
		door(0).open();
		// From the born place door 0 plays at full volume, door 4 at 0.5 and door 15 at 0.1.
		Assert.Equal(1f, Instance<AudioController>.instance.audioOpenDoor.volume);
		door(4).open();
		Assert.Equal(0.5f, Instance<AudioController>.instance.audioOpenDoor.volume);
		door(15).open();
		Assert.Equal(0.1f, Instance<AudioController>.instance.audioOpenDoor.volume);
	}

	[Fact]
	public void AFrozenDoorStaysShutAndSaysSo()
	{
		play();
		standAt(new Vector3(12, 0, -6.5f), RoomType.GALLERY_20, 180);
		tap(door(18));
		device.wait(0.5f);
		Assert.False(door(18).animation.isPlaying);
		Assert.True(Instance<TutorialController>.instance.textTip.gameObject.active);
		Assert.Equal("This door is locked", Instance<TutorialController>.instance.textTip.text);
		// The tip is up half a second after the tap and gone three and a half seconds after it.
		device.wait(3);
		Assert.False(Instance<TutorialController>.instance.textTip.gameObject.active);
	}

	[Fact]
	public void TheElectricDoorFirstTeachesThenOpensWithAKeyForMorePower()
	{
		play();
		standAt(new Vector3(20, 0, 9.5f), RoomType.GALLERY_19, 180);
		tap(door(14));
		device.wait(0.5f);
		Assert.Equal("The electric room needs a key", Instance<TutorialController>.instance.textTip.text);
		tap(door(14));
		device.wait(0.5f);
		Assert.False(door(14).animation.isPlaying);

		// The key is given both in the save counts and in the owned list, the same two places the
		// mask and phone tests fill.
		GameData.properyList[(int)Property.KEY] = 1;
		GameController.propertys.Add(Property.KEY);
		Instance<TimeController>.instance.batteryNum_Computer = 60;
		tap(door(14));
		device.wait(0.5f);
		Assert.True(door(14).animation.isPlaying);
		// With the battery at 60 before the tap, it reads 99 half a second after, and the key
		// count drops from 1 to 0.
		Assert.Equal(99, Instance<TimeController>.instance.batteryNum_Computer);
		Assert.Equal(0, GameData.properyList[(int)Property.KEY]);
		Assert.True(Instance<AudioController>.instance.audioElec.isPlaying);
	}

	[Fact]
	public void TheEndingDoorStaysShutUntilItEndsTheSeventhNight()
	{
		play();
		standAt(new Vector3(-4, 0, 14.5f), RoomType.GALLERY_18, 0);
		tap(door(9));
		device.wait(0.5f);
		Assert.False(door(9).animation.isPlaying);

		TimeController.currentDay = 7;
		tap(door(9));
		// isEnding and the ending event are set by the tap itself, before any wait; the load of
		// level 0 follows within 0.1 seconds.
		Assert.True(GameData.isEnding);
		Assert.True(called("flurryEventEnding(8)"));
		device.wait(0.1f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ADoorFarFromThePlayerIgnoresTaps()
	{
		play();
		tap(door(0));
		device.wait(0.5f);
		Assert.False(door(0).animation.isPlaying);
		Assert.False(game.hand.gameObject.active);
	}
}
