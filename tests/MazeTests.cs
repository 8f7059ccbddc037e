/*
 * Walks the player through the maze pieces: entering from gallery 18, showing the next piece
 * through a maze door, handing over as the player crosses, leaving by an exit door and viewing the
 * scene on the phone. Pieces come from the factories, so the tests check that a piece left behind
 * returns to its factory's usable list.
 */
using UnityEngine;
using Xunit;

public class MazeTests : NightTest
{
	MazeController mazes { get { return Instance<MazeController>.instance; } }

	MazeDoor door(string name)
	{
		// Finds a maze door by its object name; null if none has it.
		return Device.FindAll<MazeDoor>().Find(d => d.name == name);
	}

	void enterMaze()
	{
		play();
		standAt(new Vector3(-6.5f, 0, 12), RoomType.GALLERY_18, 270);
		// Entering happens on the tap itself, with no wait.
		tap(game.getDoor(8));
		Assert.True(player.isInMaze);
		Assert.Equal(RoomType.MAZE, player.currentRoomType);
		Assert.False(game.ojScene.activeInHierarchy);
		Assert.Equal(MazeType.B, mazes.getCurrentMazeType());
		Assert.Equal(Global.enterMazePosition, player.transform.position);
	}

	[Fact]
	public void AMazeDoorShowsTheNextPieceWhichTakesOverOnceWalkedThrough()
	{
		enterMaze();
		Maze b = mazes.currentMaze;
		device.stick(new Vector2(0, 60), 0.4f);
		tap(door("DoorB"));
		Assert.Equal(MazeType.F, mazes.otherShowMaze.mazeType);
		// The next piece, F, is placed at B's position plus offset 0, facing 0 degrees.
		Assert.Equal(b.transform.position + mazes.getMazeOffest(0), mazes.otherShowMaze.transform.position);
		Assert.Equal(0, mazes.otherShowMaze.transform.eulerAngles.y);

		device.wait(0.3f);
		device.stick(new Vector2(0, 60), 1.2f);
		Assert.Equal(MazeType.F, mazes.getCurrentMazeType());
		// Once the player walks through, F becomes current and B is the piece still shown behind.
		Assert.Equal(b, mazes.otherShowMaze);
		device.wait(1.6f);
		Assert.Null(mazes.otherShowMaze);
		Assert.False(b.gameObject.activeInHierarchy);
		// 1.6 seconds on, B is hidden and back in the B factory's usable list, and the new piece's
		// freeze door is shown.
		Assert.Contains(b.gameObject, Device.FindAll<FactoryBase>().Find(f => f.objectType == ObjectType.B).usebleList);
		Assert.True(mazes.currentMaze.ojFreezeDoor.activeInHierarchy);
	}

	[Fact]
	public void TheClownOfMazeBComesForThePlayer()
	{
		enterMaze();
		// Facing yaw 0 and walking 3.5 seconds brings the player to where maze B's clown is
		// active.
		player.transCameraRotation.eulerAngles = Vector3.zero;
		device.stick(new Vector2(0, 60), 3.5f);
		Assert.True(mazes.currentMaze.clown.gameObject.activeInHierarchy);
		device.wait(3);
		Assert.True(isIn(MainCameraStateBeingAttacked.getInstance()));
		Assert.Equal(MonsterType.CLOWN, MainCameraStateBeingAttacked.getInstance().monsterType);
		// The attack comes within 3 more seconds, with the player in part 2 of maze B.
		Assert.Equal(2, player.atWhichPartOfMaezB);
	}

	[Fact]
	public void TheExitDoorLeadsBackToGallery17()
	{
		enterMaze();
		tap(door("ExitDoorB"));
		Assert.False(player.isInMaze);
		Assert.Equal(RoomType.GALLERY_17, player.currentRoomType);
		Assert.Equal(Global.exitMazePosition, player.transform.position);
		Assert.True(game.ojScene.activeInHierarchy);
		Assert.Null(mazes.currentMaze);
		// The MazeB piece is back in its factory's pool after leaving.
		Assert.Contains(Device.FindAll<FactoryBase>().Find(f => f.objectType == ObjectType.B).usebleList, oj => oj.name == "MazeB");
	}

	[Fact]
	public void TheMonitorShowsTheCircusFromTheMazeAndBringsTheMazeBack()
	{
		// own writes the phone to the save before play, so the night loads it on start.
		own(Property.PHONE);
		enterMaze();
		openTray();
		tap(UIPlaying.instance.uiGetter.btnProps[(int)Property.PHONE]);
		Assert.True(game.ojScene.activeInHierarchy);
		Assert.False(mazes.currentMaze.gameObject.activeInHierarchy);
		tap(UIMonitor.instance.uiGetter.btnBack);
		Assert.False(game.ojScene.activeInHierarchy);
		Assert.True(mazes.currentMaze.gameObject.activeInHierarchy);
		// Back from the monitor, the maze is shown again with its clown inactive and the camera on
		// the player.
		Assert.False(mazes.currentMaze.clown.gameObject.activeInHierarchy);
		Assert.Equal(player.transform.position, player.transCameraRotation.position);
	}

	[Fact]
	public void LeavingRightAfterCrossingAMazeDoorLeavesNothingPending()
	{
		enterMaze();
		device.stick(new Vector2(0, 60), 0.4f);
		tap(door("DoorB"));
		device.wait(0.3f);
		device.stick(new Vector2(0, 60), 1.2f);
		device.wait(1.6f);
		device.stick(new Vector2(0, 60), 2.2f);
		tap(door("DoorF"));
		device.wait(0.3f);
		// Steps 0.1 seconds at a time, at most 60 steps, until TIC is current.
		for (int i = 0; i < 60 && mazes.getCurrentMazeType() != MazeType.TIC; i++)
		{
			device.stick(new Vector2(0, 60), 0.1f);
		}
		device.stick(new Vector2(0, 60), 1);
		// DoorF still has hidePreMaze pending when the exit is tapped; the two-second wait lets it
		// run after leaving, and any exception it logs fails the test in Dispose.
		Assert.True(door("DoorF").IsInvoking("hidePreMaze"));
		tap(door("ExitDoorTIC"));
		Assert.Equal(RoomType.GALLERY_17, player.currentRoomType);
		device.wait(2);
	}
}
