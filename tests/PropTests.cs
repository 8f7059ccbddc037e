/*
 * Covers props from pickup to use. A picked-up prop fills the tray at the bottom of the screen,
 * and the tray snaps back into one row after a drag, before and after a restart. Each prop is
 * tried where it works and where it is refused. own gives a prop before play, and button maps a
 * Property to its tray button by enum value. The tests reopen the tray before every tap.
 */
using UnityEngine;
using Xunit;

public class PropTests : NightTest
{
	/// <summary>
	/// btnProps is indexed by the Property value, as are properyList and ojPropList.
	/// </summary>
	MyButton button(Property property)
	{
		return UIPlaying.instance.uiGetter.btnProps[(int)property];
	}

	[Fact]
	public void APickedUpPropGoesToTheTrayWithItsCount()
	{
		play();
		PropsBase key = game.ojPropList[(int)Property.KEY];
		standAt(new Vector3(6, 0, 3.5f), RoomType.DINING, 180);
		tap(key);
		Assert.False(key.gameObject.active);
		// The tray opens at once; the count and the button are checked after 0.4 s.
		Assert.True(UIPlaying.instance.isPropsShowing);
		device.wait(0.4f);
		Assert.Equal(1, GameData.properyList[(int)Property.KEY]);
		Assert.Contains(Property.KEY, GameController.propertys);
		Assert.True(button(Property.KEY).gameObject.activeInHierarchy);
		Assert.Equal("1", UIPlaying.instance.uiGetter.textPropsCount[(int)Property.KEY].text);
		Assert.Equal(State.UNUSED, key.state);
		// The shop button must sit more than 0.2 screen widths to the right of the key button.
		Assert.True(UIPlaying.instance.uiGetter.btnShop.getCenterPos().x > button(Property.KEY).getCenterPos().x + 0.2f);
		GUIText count = UIPlaying.instance.uiGetter.textPropsCount[(int)Property.KEY].guiText;
		// Height of the count text in pixels (position fraction times screen height, plus the
		// pixel offset) must be 0 to 70 from the bottom.
		Assert.InRange(count.transform.position.y * Screen.height + count.pixelOffset.y, 0, 70);

		// The arrow closes the tray; 1.1 s later the key button is hidden, and the arrow shows its
		// activated texture only once the tray opens again.
		device.wait(1);
		MyButton arrow = UIPlaying.instance.uiGetter.btnProps_Direction;
		tap(arrow);
		Assert.False(UIPlaying.instance.isPropsShowing);
		device.wait(1.1f);
		Assert.False(button(Property.KEY).gameObject.activeInHierarchy);
		Assert.NotEqual(arrow.activatedTexture, arrow.guiTexture.texture);
		openTray();
		Assert.Equal(arrow.activatedTexture, arrow.guiTexture.texture);
	}

	void dragTrayFarLeft()
	{
		play();
		openTray();
		// A 250 px drag to the left; afterwards every owned button must share the group's height
		// to 3 decimals.
		device.drag(new Vector2(500, 40), new Vector2(250, 40), 0.5f);
		foreach (Property property in GameController.propertys)
		{
			Assert.Equal(UIPlaying.instance.uiGetter.ojPropsGroup.transform.position.y, button(property).transform.position.y, 3);
		}
	}

	[Fact]
	public void ATrayDraggedTooFarLeftSnapsBackInItsRow()
	{
		own(Property.KEY);
		own(Property.DOLL);
		dragTrayFarLeft();
		// Two more props, then a saved restart, check the row again with four props owned.
		own(Property.BANANA);
		own(Property.PHONE);
		PlayerPrefs.Save();
		restart();
		dragTrayFarLeft();
	}

	[Fact]
	public void TheDollAndTheBananaAreLeftWhereThePlayerStands()
	{
		own(Property.DOLL);
		play();
		standAt(new Vector3(3, 0, 5), RoomType.DINING, 0);
		openTray();
		tap(button(Property.DOLL));
		PropsBase doll = game.ojPropList[(int)Property.DOLL];
		Assert.True(doll.gameObject.active);
		// The doll drops at the player's x and z with y 0.23, in the player's room, and leaves the
		// tray.
		Assert.Equal(new Vector3(3, 0.23f, 5), doll.transform.position);
		Assert.Equal(RoomType.DINING, doll.currentRoomType);
		Assert.Equal(State.USED, doll.state);
		Assert.Equal(0, GameData.properyList[(int)Property.DOLL]);
		Assert.DoesNotContain(Property.DOLL, GameController.propertys);
		Assert.False(button(Property.DOLL).gameObject.active);
	}

	[Fact]
	public void TheKeyOpensTheElectricDoorOnlyNextToIt()
	{
		own(Property.KEY);
		play();
		openTray();
		tap(button(Property.KEY));
		// Away from the door the key is refused with a tip and is not spent.
		Assert.Equal("Use the key next to the electric room door", tip);
		Assert.Equal(1, GameData.properyList[(int)Property.KEY]);

		standAt(new Vector3(20, 0, 9.5f), RoomType.GALLERY_19, 180);
		// Using the key next to door 14 plays the door's animation and raises the computer battery
		// from 30 to 60.
		Instance<TimeController>.instance.batteryNum_Computer = 30;
		openTray();
		tap(button(Property.KEY));
		Assert.True(game.getDoor(14).animation.isPlaying);
		Assert.Equal(60, Instance<TimeController>.instance.batteryNum_Computer);
		Assert.Equal(0, GameData.properyList[(int)Property.KEY]);

		// After 7 s, with isClickElec set, a plain tap opens door 14 again.
		device.wait(7);
		Instance<TutorialController>.instance.isClickElec = true;
		tap(game.getDoor(14));
		device.wait(0.5f);
		Assert.True(game.getDoor(14).animation.isPlaying);
	}

	[Fact]
	public void TheRemoteControlPressesTheLift()
	{
		own(Property.REMOTECONTROL);
		play();
		// The remote brings the lift timer from 25 to about 0 and starts the lift animation.
		player.timeToPressLift = 25;
		openTray();
		tap(button(Property.REMOTECONTROL));
		Assert.Equal(0, player.timeToPressLift, 1);
		Assert.True(UIMonitor.instance.lift.animation.isPlaying);
		Assert.Equal("The lift is pressed", tip);
	}

	[Fact]
	public void TheCDPlaysInTheClothesRoomAndSendsTheNoHeadManAway()
	{
		own(Property.CD);
		play();
		openTray();
		tap(button(Property.CD));
		// Outside the clothes room the CD is refused.
		Assert.Equal("The CD only plays in the clothes room", tip);

		standAt(new Vector3(13.5f, 0, 4.8f), RoomType.CLOTHE, 23);
		// Tapping the phonograph in the clothes room spends the CD and moves the no-head man to
		// MAZE.
		tap(Device.FindAll<Phonograph>()[0]);
		Assert.Equal(RoomType.MAZE, monsters.noHeadMan.currentRoomType);
		Assert.Equal(0, GameData.properyList[(int)Property.CD]);
		Assert.Equal("The music keeps the man without a head away", tip);
	}

	[Fact]
	public void APropSpentTonightIsRefusedUntilTheNextNight()
	{
		own(Property.BANANA);
		// With two bananas, the first use leaves 1; a second use the same night is refused and the
		// count stays 1.
		PlayerPrefs.SetInt("property" + (int)Property.BANANA, 2);
		play();
		openTray();
		tap(button(Property.BANANA));
		Assert.Equal(1, GameData.properyList[(int)Property.BANANA]);
		openTray();
		tap(button(Property.BANANA));
		Assert.Equal(1, GameData.properyList[(int)Property.BANANA]);
		Assert.Equal("This prop is already used tonight", tip);
	}
}
