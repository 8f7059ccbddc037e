/*
 * Checks the hiding places: a bed, the cupboard, the tree and the mask. Each test taps the place
 * from a spot where it is in view, checks the camera state, the camera position or view and the
 * freeze and collider flags, then taps again to get out.
 */
using UnityEngine;
using Xunit;

public class HidingTests : NightTest
{
	[Fact]
	public void ATapOnABedHidesInItAndAnotherGetsOut()
	{
		play();
		Bed bed = Device.FindAll<Bed>().Find(b => b.numBed == 2);
		standAt(new Vector3(5, 0, -5), RoomType.BEDROOM_1, 150);
		tap(bed);
		device.wait(0.7f);
		Assert.True(isIn(MainCameraStateHideInBed.getInstance()));
		// Bed 2 puts the camera at index 1 of the bed positions and disables the player's collider
		// while hidden.
		Assert.Equal(Global.cameraPosition_Bed[1], player.transCameraRotation.position);
		Assert.False(player.collider.enabled);

		device.wait(1);
		tap(bed);
		device.wait(0.7f);
		Assert.True(isIn(MainCameraStateIdle.getInstance()));
		// Getting out brings the camera back to the player and turns the collider on again.
		Assert.Equal(player.transform.position, player.transCameraRotation.position);
		Assert.True(player.collider.enabled);
	}

	[Fact]
	public void TheCupboardHidesOnlyInTheMonitorRoomFreezesThePlayerAndATapGetsOut()
	{
		play();
		Box box = Device.FindAll<Box>()[0];
		standAt(new Vector3(13.5f, 0, 13), RoomType.CLOTHE, 30);
		tap(box);
		device.wait(0.5f);
		// From the clothes room the tap leaves the player idle; setting only the room type to
		// MONITOR, without moving, is enough for the same tap to hide.
		Assert.True(isIn(MainCameraStateIdle.getInstance()));

		player.currentRoomType = RoomType.MONITOR;
		tap(box);
		device.wait(0.5f);
		Assert.True(isIn(MainCameraStateHideInBox.getInstance()));
		Assert.True(player.isFreezePosition && player.isFreezeRotation);
		Assert.Equal(Global.cameraPosition_Closet, player.transCameraRotation.position);

		device.wait(1);
		tap(box);
		// The tap out takes effect at once, with no wait.
		Assert.True(isIn(MainCameraStateIdle.getInstance()));
		Assert.False(player.isFreezePosition || player.isFreezeRotation);
	}

	[Fact]
	public void TheTreeHidesOnlyInTheDiningRoomAndATapOnItGetsOut()
	{
		play();
		HideTree tree = Device.FindAll<HideTree>()[0];
		standAt(new Vector3(5, 0, 4.5f), RoomType.GALLERY_17, 35);
		tap(tree);
		device.wait(0.7f);
		Assert.True(isIn(MainCameraStateIdle.getInstance()));
		// As with the cupboard, only the room type changes between the refused and the accepted
		// tap.
		player.currentRoomType = RoomType.DINING;
		tap(tree);
		device.wait(0.7f);
		Assert.True(isIn(MainCameraStateHideInTree.getInstance()));
		Assert.Equal(Global.cameraFieldOfView_Tree, player.camera.fieldOfView);

		tap(tree);
		device.wait(0.7f);
		Assert.True(isIn(MainCameraStateIdle.getInstance()));
		Assert.Equal(player.transform.position, player.transCameraRotation.position);
	}

	[Fact]
	public void TheMaskFoolsEveryCreatureButTheClown()
	{
		play();
		GameData.properyList[(int)Property.MASK] = 1;
		GameController.propertys.Add(Property.MASK);
		UIPlaying.instance.showProps();
		// The 1.1-second wait lets the props tray open before its mask button is tapped, as
		// openTray also does.
		device.wait(1.1f);
		tap(UIPlaying.instance.uiGetter.btnProps[(int)Property.MASK]);
		Assert.True(isIn(MainCameraStateHideInMask.getInstance()));
		Assert.True(player.Mask.active);

		monsters.girl.currentRoomType = RoomType.BEDROOM_1;
		monsters.checkRoom();
		// The girl in the player's room leaves the mask in place.
		Assert.True(isIn(MainCameraStateHideInMask.getInstance()));

		monsters.clown.currentRoomType = RoomType.BEDROOM_1;
		monsters.checkRoom();
		Assert.True(isIn(MainCameraStateBeingAttacked.getInstance()));
		Assert.Equal(MonsterType.CLOWN, MainCameraStateBeingAttacked.getInstance().monsterType);
		// The clown in the same room breaks through: its attack starts, the mask is used up and
		// hidden.
		Assert.Equal(0, GameData.properyList[(int)Property.MASK]);
		Assert.False(player.Mask.active);
	}
}
