/*
 * Checks the computer and phone views: battery use, camera buttons, gallery lights, the lift and
 * snow. watchMonitor stands the player in the monitor room facing the computer and taps it; time
 * and view read the time controller and the monitor's widgets, and most tests read battery and
 * light state back from them.
 */
using UnityEngine;
using Xunit;

public class MonitorTests : NightTest
{
	TimeController time { get { return Instance<TimeController>.instance; } }
	UIMonitorGetter view { get { return UIMonitor.instance.uiGetter; } }

	void watchMonitor()
	{
		play();
		standAt(new Vector3(11.5f, 0, 10.5f), RoomType.MONITOR, 180);
		tap(Device.FindAll<Computer>()[0]);
		device.wait(0.5f);
	}

	[Fact]
	public void TheComputerShowsTheCamerasWhileItsBatteryLastsUntilBack()
	{
		watchMonitor();
		Assert.True(isIn(MainCameraStateWatchMonitor.getInstance()));
		Assert.Equal(UIMonitor.instance, currentUI);
		// The computer opens on camera position 10.
		Assert.Equal(Global.cameraPostionOnMonitor[10], player.transCameraRotation.position);
		Assert.True(called("flurryEventFirstUserComputer()"));

		tap(view.btnCameras[2]);
		Assert.Equal(Global.cameraPostionOnMonitor[2], player.transCameraRotation.position);
		Assert.True(view.btnGalleryLight19.gameObject.activeInHierarchy);
		// Camera 2 offers the gallery 19 light but not the lift button, which camera 8 shows.
		Assert.False(view.btnLift.gameObject.activeInHierarchy);

		device.wait(2);
		// Two seconds of watching take the battery from 100 to 98, and its image shrinks with it:
		// 64 × 0.98 = 62.72 pixels, checked to 3 decimals.
		Assert.Equal(98, time.batteryNum_Computer);
		Assert.Equal(64 * 0.98f, view.imgBattery.guiTexture.pixelInset.width, 3);

		tap(view.btnBack);
		Assert.True(isIn(MainCameraStateIdle.getInstance()));
		Assert.Equal(UIPlaying.instance, currentUI);
		Assert.Equal(player.transform.position, player.transCameraRotation.position);
		device.wait(2);
		// Two more seconds after leaving keep it at 98, so the battery drains only while the
		// monitor is open.
		Assert.Equal(98, time.batteryNum_Computer);
	}

	[Fact]
	public void LightingAGalleryFreezesItsDoorAndSendsTheCreatureThereAway()
	{
		watchMonitor();
		monsters.rabbit.currentRoomType = RoomType.GALLERY_17;
		monsters.noHeadMan.currentRoomType = RoomType.ELECTRIC;
		tap(view.btnCameras[7]);
		tap(view.btnGalleryLight17);
		Assert.True(time.isShouldLight17);
		// Lighting gallery 17 from camera 7 freezes door 16.
		Assert.True(game.getDoor(16).isFreeze);
		device.frame();
		// One frame later the rabbit is out of gallery 17 and not in the monitor room.
		Assert.NotEqual(RoomType.GALLERY_17, monsters.rabbit.currentRoomType);
		Assert.NotEqual(RoomType.MONITOR, monsters.rabbit.currentRoomType);

		tap(view.btnGalleryLight17);
		// A second tap turns the light off and unfreezes the door.
		Assert.False(time.isShouldLight17);
		Assert.False(game.getDoor(16).isFreeze);
	}

	[Fact]
	public void TheClownInALitGalleryDoesNotComeToTheMonitorRoom()
	{
		watchMonitor();
		device.wait(12);
		Clown clown = monsters.clown;
		// With the seed set to 7 in restart, twelve seconds put the clown in gallery 17.
		Assert.Equal(RoomType.GALLERY_17, clown.currentRoomType);
		tap(view.btnCameras[7]);
		tap(view.btnGalleryLight17);
		device.frame();
		Assert.NotEqual(RoomType.MONITOR, clown.destinationRoom);
		Assert.False(clown.isToTheDoorSide);
	}

	[Fact]
	public void TheLiftButtonRestartsTheLiftTimeAndCancelsTheRabbit()
	{
		watchMonitor();
		tap(view.btnCameras[8]);
		Assert.True(view.btnLift.gameObject.activeInHierarchy);
		player.timeToPressLift = 20;
		monsters.rabbit.willAttackForLift();
		tap(view.btnLift);
		// Pressing the lift resets the count of 20 to about 0, checked to 1 decimal, and clears
		// both the rabbit's flag and its pending forceAttack.
		Assert.Equal(0, player.timeToPressLift, 1);
		Assert.True(UIMonitor.instance.lift.animation.isPlaying);
		Assert.False(monsters.rabbit.isAttackForLift);
		Assert.False(monsters.rabbit.IsInvoking("forceAttack"));
	}

	[Fact]
	public void AnEmptyBatteryClosesTheMonitorAndTheComputerOffersPowerForATicket()
	{
		watchMonitor();
		time.batteryNum_Computer = 1;
		device.wait(1);
		// From a battery of 1, one second empties it, closes the monitor and plays the
		// lack-of-power sound.
		Assert.True(isIn(MainCameraStateIdle.getInstance()));
		Assert.True(Instance<AudioController>.instance.audioLackOfPower.isPlaying);

		tap(Device.FindAll<Computer>()[0]);
		Assert.Equal(UIBuyPowerDialog.instance, currentUI);
		tap(UIBuyPowerDialog.instance.uiGetter.btnOK);
		// With no tickets the OK button only shows a message; with one ticket it refills to 100,
		// spends the ticket and returns to playing.
		Assert.Equal("Not enough tickets", UIBuyPowerDialog.instance.uiGetter.textContent.text);
		host.ticketCount = 1;
		tap(UIBuyPowerDialog.instance.uiGetter.btnOK);
		Assert.Equal(100, time.batteryNum_Computer);
		Assert.True(UIBuyPowerDialog.isBuyedPower);
		Assert.Equal(0, host.ticketCount);
		Assert.Equal(UIPlaying.instance, currentUI);
	}

	[Fact]
	public void ThePhoneShowsTheMapWithThePapersAndSpendsItsOwnBattery()
	{
		play();
		GameData.properyList[(int)Property.PHONE] = 1;
		GameController.propertys.Add(Property.PHONE);
		UIPlaying.instance.showProps();
		device.wait(1.1f);
		tap(UIPlaying.instance.uiGetter.btnProps[(int)Property.PHONE]);
		Assert.True(isIn(MainCameraStateWatchMonitor.getInstance()));
		Assert.True(time.isUsingPhone);
		Assert.True(view.imgPhoneBg.activeInHierarchy);
		Assert.False(view.btnGalleryLight17.gameObject.activeInHierarchy);
		Assert.True(view.imgDots[0].gameObject.activeInHierarchy);
		Assert.True(view.imgUserPos.gameObject.activeInHierarchy);
		device.wait(1);
		// One second of the phone takes its own battery from 100 to 99 and leaves the computer's
		// at 100.
		Assert.Equal(99, GameData.batteryNum_Phone);
		Assert.Equal(100, time.batteryNum_Computer);
	}

	[Fact]
	public void SnowFlickersOnTheCamerasForAMoment()
	{
		watchMonitor();
		device.wait(0.1f);
		UIMonitor.instance.getSnowFlake();
		Assert.True(view.imgSnowFlake_1.gameObject.activeInHierarchy);
		Assert.True(Instance<AudioController>.instance.audioSnowFlake.isPlaying);
		device.wait(0.4f);
		// The snow image and its sound are both gone within 0.4 seconds.
		Assert.False(view.imgSnowFlake_1.gameObject.activeInHierarchy);
		Assert.False(Instance<AudioController>.instance.audioSnowFlake.isPlaying);
	}

	[Fact]
	public void TheStaticStaysSilentWhileTheMonitorIsClosed()
	{
		play();
		for (int i = 0; i < 1200; i++)
		{
			device.frame();
			// Checked on each of 1200 frames.
			Assert.False(Instance<AudioController>.instance.audioSnowFlake.isPlaying);
		}
	}
}
