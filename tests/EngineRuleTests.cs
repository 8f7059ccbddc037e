/*
 * Checks engine pieces apart from any one room: the generic state machine with a counting state,
 * the object factories and their pools, the material flash and the hand's placement at a door.
 * Counting only tallies enter and exit calls, so the order of transitions can be read off its
 * counters.
 */
using UnityEngine;
using System.Collections.Generic;
using Xunit;

public class EngineRuleTests : NightTest
{
	class Counting : State<GameStateController>
	{
		public int entered;
		public int exited;
		public override void enter(GameStateController owner) { entered++; }
		public override void exit(GameStateController owner) { exited++; }
	}

	[Fact]
	public void TheStateMachineRefusesNullAndTheCurrentStateAndGoesBack()
	{
		// A machine with no owner and no state still reports true for a back press.
		StateMachine<GameStateController> machine = new StateMachine<GameStateController>(null);
		Assert.True(machine.handleBackPress());
		Counting a = new Counting();
		Counting b = new Counting();
		machine.initState(null);
		Assert.True(machine.isInState(null));
		machine.initState(a);
		machine.changeState(a);
		// After initState(a) and changeState(a) together, a has entered once and never exited.
		Assert.Equal(1, a.entered);
		Assert.Equal(0, a.exited);
		// A null target is refused: the machine stays in a.
		machine.changeState(null);
		Assert.True(machine.isInState(a));
		machine.changeState(b);
		Assert.True(machine.isPreState(a));
		// Going back from b to a exits b once and enters a a second time.
		machine.backToPreState();
		Assert.True(machine.isInState(a));
		Assert.Equal(1, b.exited);
		Assert.Equal(2, a.entered);
	}

	[Fact]
	public void FactoriesHandOutPooledPiecesFirstAndOnlyTheirOwnType()
	{
		play();
		FactoryController factories = Instance<FactoryController>.instance;
		// The first create hands out the MazeB already in the scene; the second makes a clone with
		// a clown of its own.
		GameObject first = factories.create(ObjectType.B);
		Assert.Equal("MazeB", first.name);
		Assert.True(first.active);
		GameObject second = factories.create(ObjectType.B);
		Assert.Equal("MazeB(Clone)", second.name);
		Assert.NotNull(second.GetComponent<Maze>().clown);
		Assert.NotSame(first.GetComponent<Maze>().clown, second.GetComponent<Maze>().clown);

		factories.recycle(ObjectType.B, second);
		Assert.False(second.active);
		// A recycled object is inactive and is the next one create hands out.
		Assert.Same(second, factories.create(ObjectType.B));
		factories.recycle(ObjectType.B, second);
		factories.destroyAllType(ObjectType.B);
		// Destruction takes effect a frame later, as with Unity's Destroy; only the pooled clone
		// goes, and the MazeB still in use stays.
		device.frame();
		Assert.True(second == null);
		Assert.False(first == null);

		FactoryBase extra = new GameObject("extra").AddComponent<FactoryBase>();
		extra.objectType = ObjectType.B;
		factories.registerFactory(extra);
		// A second factory for a type already registered does not replace the first.
		Assert.NotSame(extra, factories.factorys[(int)ObjectType.B]);
		factories.factorys[(int)ObjectType.TIC] = null;
		Assert.Null(factories.create(ObjectType.TIC));
		// With the slot emptied, create gives null and destroyAllType still logs no exception,
		// which Dispose would otherwise fail on.
		factories.destroyAllType(ObjectType.TIC);
	}

	[Fact]
	public void AFlashingObjectPulsesOnACopyOfItsMaterialUntilItEnds()
	{
		play();
		ObjectFlash flash = Device.FindAll<ObjectFlash>()[0];
		Renderer renderer = flash.flashRenders[0];
		Material shared = renderer.sharedMaterial;
		Assert.EndsWith("_m_clone", shared.name);
		device.wait(0.4f);
		// Within 0.4 seconds the pulse has pulled the red channel of the copy below 0.9.
		Assert.True(shared.color.r < 0.9f);
		flash.onEndFlash();
		Assert.Equal("Default-Material", renderer.sharedMaterial.name);
		Assert.Equal(Color.white, renderer.sharedMaterial.color);
		flash.startFlash();
		Assert.EndsWith("_m_clone", renderer.sharedMaterial.name);
	}

	[Fact]
	public void TheHandReachesForTheSideOfTheDoorFacingThePlayer()
	{
		play();
		Hand hand = game.hand;
		hand.setPosition(new Vector3(4, 1, 0));
		// From the born place a hand sent to (4, 1, 0) lands 0.1 lower on z and faces 180 degrees;
		// from (-2, 0, 3) a door at (0, 1, 4) gets it 0.1 lower on x facing 270.
		Assert.Equal(new Vector3(4, 1, -0.1f), hand.transform.position);
		Assert.Equal(180, hand.transform.eulerAngles.y);
		standAt(new Vector3(-2, 0, 3), RoomType.SMALL_DINING, 90);
		hand.setPosition(new Vector3(0, 1, 4));
		Assert.Equal(new Vector3(-0.1f, 1, 4), hand.transform.position);
		Assert.Equal(270, hand.transform.eulerAngles.y);
		standAt(new Vector3(1, 0, 5), RoomType.DINING, 90);
		hand.setPosition(new Vector3(0, 0.6f, 4));
		// A height of 0.6 comes out as 1.
		Assert.Equal(new Vector3(-0.1f, 1, 4), hand.transform.position);
	}
}
