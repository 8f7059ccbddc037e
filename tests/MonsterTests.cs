/*
 * Checks the creatures' movement and attacks: timed walks through rooms under the fixed random
 * seed, stay times from the tables, the rabbit's lift attack, the girl and the doll, the monkey
 * and its banana, and the clown at doors. Several tests set room types or paths directly and call
 * moveToNextRoom, so one move can be checked at a time.
 */
using UnityEngine;
using Xunit;

public class MonsterTests : NightTest
{
	[Fact]
	public void ACreatureBehindTheOpenedDoorAttacksAndTheNightEndsOnGameOver()
	{
		play();
		device.wait(14);
		Assert.Equal(RoomType.DINING, monsters.monkey.currentRoomType);
		// After 14 seconds the monkey is in the dining room at its first position there.
		Assert.Equal(Global.monkeyPositionInRoom[0], monsters.monkey.transform.position);
		device.stick(new Vector2(0, 60), 1.2f);
		tap(game.getDoor(0));
		device.wait(0.3f);
		Assert.True(isIn(MainCameraStateBeingAttacked.getInstance()));
		Assert.Equal(MonsterType.MONKEY, MainCameraStateBeingAttacked.getInstance().monsterType);
		Assert.True(game.isPauseGame);
		device.wait(0.4f);
		// The attack starts within 0.3 seconds of the tap and pauses the game; the attack camera
		// is on 0.4 seconds later and the game-over screen 1.5 seconds after that.
		Assert.True(player.attackCamera.active);
		Assert.True(called("flurryEventAttackMonkey(1)"));
		device.wait(1.5f);
		Assert.Equal(UIGameOver.instance, currentUI);
		Assert.True(called("flurryEventDaysFail(1)"));
	}

	[Fact]
	public void StayTimesComeFromTheTablesOnlyOnNightsOneToSeven()
	{
		play();
		Monster clown = monsters.clown;
		clown.currentRoomType = RoomType.CLOTHE;
		TimeController.currentDay = 3;
		clown.getStayTime();
		// On night 3 the clown in the clothes room gets entry [4, 2] of its table; the walk test
		// below reads [16, 0] for gallery 17 on night 1, so in these two cases the column is the
		// night less one.
		Assert.Equal(Global.clownStayTime[4, 2], clown.moveIntervalTime);
		clown.currentRoomType = RoomType.GALLERY_20;
		clown.getStayTime();
		// In gallery 20, or in the clothes room on night 8, the stay time is 5.
		Assert.Equal(5, clown.moveIntervalTime);
		TimeController.currentDay = 8;
		clown.currentRoomType = RoomType.CLOTHE;
		clown.getStayTime();
		Assert.Equal(5, clown.moveIntervalTime);
	}

	[Fact]
	public void StayingTooLongInOneRoomBringsTheClown()
	{
		play();
		device.wait(43);
		Assert.True(isIn(MainCameraStateIdle.getInstance()));
		device.wait(1.5f);
		// 43 seconds of standing still leave the player idle; 1.5 seconds more bring the clown's
		// attack.
		Assert.True(isIn(MainCameraStateBeingAttacked.getInstance()));
		Assert.Equal(MonsterType.CLOWN, MainCameraStateBeingAttacked.getInstance().monsterType);
	}

	[Fact]
	public void TheRabbitAttacksWhenTheLiftIsLeftAloneUnlessThePowerIsOut()
	{
		play();
		player.isClickedComputer = true;
		// Starting 0.05 seconds short of the first lift limit, two frames pass it: the rabbit sets
		// its attack and the count resets to about 0.
		player.timeToPressLift = Global.timeToPressLift[0] - 0.05f;
		device.frame();
		device.frame();
		Assert.True(monsters.rabbit.isAttackForLift);
		Assert.Equal(0, player.timeToPressLift, 1);
		Instance<TimeController>.instance.batteryNum_Computer = 0;
		device.wait(30);
		// With the battery at 0 the attack does not land in 30 seconds.
		Assert.True(isIn(MainCameraStateIdle.getInstance()));

		Instance<TimeController>.instance.batteryNum_Computer = 50;
		monsters.rabbit.willAttackForLift();
		device.wait(30.1f);
		// With power, the attack comes within 30.1 seconds of willAttackForLift.
		Assert.True(isIn(MainCameraStateBeingAttacked.getInstance()));
		Assert.Equal(MonsterType.RABBIT, MainCameraStateBeingAttacked.getInstance().monsterType);
	}

	[Fact]
	public void TheRabbitReleasesTheGirlInTheDiningRoomAndTheDollHoldsHer()
	{
		play();
		Rabbit rabbit = monsters.rabbit;
		Assert.False(monsters.girl.isCanMove);
		rabbit.secondPath = new int[] { 20, 2, 3 };
		rabbit.currentRoomType = RoomType.GALLERY_20;
		// currentPath is private in Monster, so it is set by reflection to make the rabbit follow
		// secondPath from gallery 20.
		typeof(Monster).GetField("currentPath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(rabbit, rabbit.secondPath);
		rabbit.moveToNextRoom();
		Assert.Equal(RoomType.DINING, rabbit.currentRoomType);
		Assert.True(monsters.girl.isCanMove);
		Assert.Equal(RoomType.SMALL_DINING, monsters.girl.currentRoomType);
		// The rabbit's move into the dining room frees the girl, puts her in the small dining room
		// and plays the smile sound.
		Assert.True(Instance<AudioController>.instance.audioSmile.isPlaying);

		PropsBase doll = game.ojPropList[(int)Property.DOLL];
		doll.state = State.USED;
		doll.currentRoomType = RoomType.SMALL_DINING;
		monsters.girl.moveToNextRoom();
		// A used doll in her room keeps her there; once it lies in bedroom 1 she moves on to
		// gallery 18.
		Assert.Equal(RoomType.SMALL_DINING, monsters.girl.currentRoomType);
		doll.currentRoomType = RoomType.BEDROOM_1;
		monsters.girl.moveToNextRoom();
		Assert.Equal(RoomType.GALLERY_18, monsters.girl.currentRoomType);
	}

	[Fact]
	public void TheMonkeyIsAngryWithoutItsBananaAndCalmsWhereItLies()
	{
		GameData.isGetBanana = true;
		// The banana flag is set both in GameData and in the save before play, and the monkey
		// starts angry.
		PlayerPrefs.SetInt("isGetBanana", 1);
		play();
		Monkey monkey = monsters.monkey;
		Assert.True(monkey.isAngry);
		PropsBase banana = game.ojPropList[(int)Property.BANANA];
		banana.state = State.USED;
		banana.currentRoomType = monkey.currentRoomType;
		RoomType room = monkey.currentRoomType;
		monkey.moveToNextRoom();
		// A used banana in the monkey's room keeps it there and calms it.
		Assert.Equal(room, monkey.currentRoomType);
		Assert.False(monkey.isAngry);
	}

	[Fact]
	public void ACalmMonkeyWaitsForTheOccupiedGalleryAtTheEndOfItsPath()
	{
		play();
		Monkey monkey = monsters.monkey;
		monkey.firstPath = new int[] { 5, 17 };
		monkey.init();
		monsters.girl.currentRoomType = RoomType.GALLERY_17;
		monkey.moveToNextRoom();
		// With the girl in gallery 17, the last room of its path, the monkey ends its move in the
		// clothes room; once she leaves, it goes on to gallery 17.
		Assert.Equal(RoomType.CLOTHE, monkey.currentRoomType);
		monsters.girl.currentRoomType = RoomType.GALLERY_18;
		monkey.moveToNextRoom();
		Assert.Equal(RoomType.GALLERY_17, monkey.currentRoomType);
	}

	[Fact]
	public void TheRabbitMayNotShareTheNoHeadMansRoom()
	{
		play();
		monsters.noHeadMan.currentRoomType = RoomType.TOPROOM;
		monsters.rabbit.preRoomType = RoomType.GALLERY_20;
		monsters.rabbit.currentRoomType = RoomType.TOPROOM;
		monsters.checkRabbitAndNoHeadMan();
		Assert.Equal(RoomType.GALLERY_20, monsters.rabbit.currentRoomType);
		// The rabbit goes back to its previous room and is placed at position 9 of its table.
		Assert.Equal(Global.rabbitPositionInRoom[9], monsters.rabbit.transform.position);
	}

	[Fact]
	public void TheNoHeadManWalksHisPathAndTheMusicSendsHimToTheMaze()
	{
		play();
		NoHeadMan man = monsters.noHeadMan;
		RoomType first = man.currentRoomType;
		// Waiting one interval plus 0.1 seconds is enough for his first move.
		device.wait(man.moveIntervalTime[0] + 0.1f);
		Assert.NotEqual(first, man.currentRoomType);
		man.toMaze();
		Assert.Equal(RoomType.MAZE, man.currentRoomType);
		// toMaze sets his room to MAZE and hides him.
		Assert.False(man.gameObject.active);
	}

	[Fact]
	public void TheClownWalksToItsNextRoomThroughADoorThatOpensForIt()
	{
		play();
		Clown clown = monsters.clown;
		standAt(new Vector3(4, 0, 4), RoomType.DINING, 0);
		device.wait(9.5f);
		Assert.Equal(RoomType.GALLERY_17, clown.destinationRoom);
		Assert.True(clown.clownNavMeshAgent.hasPath);
		Assert.Equal(RoomType.GALLERY_18, clown.currentRoomType);
		device.wait(1.3f);
		// Between 9.5 and 10.8 seconds door 6 is animating as the clown goes through it.
		Assert.True(game.getDoor(6).animation.isPlaying);
		device.wait(4);
		Assert.Equal(RoomType.GALLERY_17, clown.currentRoomType);
		Assert.Equal(Vector3.zero, clown.destination);
		Assert.Equal(Global.clownPositionInRoom[7], clown.transform.position);
		Assert.Equal(Global.clownStayTime[16, 0], clown.moveIntervalTime);
		// On arrival the destination is cleared, the clown stands at position 7, its stay time is
		// read for gallery 17 on night 1 and its timer restarts.
		Assert.True(clown.timer < 4);
	}

	[Fact]
	public void TheClownStopsAtAClosedDoorWithThePlayerBehindIt()
	{
		play();
		Clown clown = monsters.clown;
		clown.currentRoomType = RoomType.GALLERY_18;
		clown.transform.position = new Vector3(-1.2f, 0, 12);
		player.currentRoomType = RoomType.GALLERY_17;
		device.frame();
		// One frame with the player behind the door is enough for the clown to stop and be
		// reported as the monster about to attack.
		Assert.True(clown.isWillAttack);
		Assert.Equal(Vector3.zero, clown.destination);
		Assert.True(monsters.isAnyMonsterWillAttack());
		Assert.Equal(clown, monsters.getWillAttackMonster());
	}
}
