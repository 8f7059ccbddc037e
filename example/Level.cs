/*
 * Builds the host's two scenes in code and gives their builders to PlayerLoop by scene index.
 * buildNight lays out doors, furniture, papers, props, monsters, audio, the player, the maze
 * pieces and the UIs, and wires each into the controllers that read them later:
 * GameStateController, TimeController, MonsterController, MazeController and MainCamera. Objects
 * are created through make, and solid also gives them a collider. Positions in the tables and
 * calls are world coordinates, because make sets the position before it sets the parent.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The host's scenes: 1 the loading screen, 2 the night in the circus, built from the tables below.
/// Rooms are 8x8 cells (x by z, floor at y 0) whose centres are Global.positonInRoom; a door's side 1
/// is its smaller coordinate (x for Z_AXIS doors, z for X_AXIS doors).
/// </summary>
public static class Level
{
	/// <summary>
	/// Each row becomes doorList at the same index, so scripts that reach doors by index depend on
	/// row order. Some room pairs appear twice at different points, and each such row is its own
	/// door.
	/// </summary>
	static readonly (RoomType side1, RoomType side2, MoveAxis axis, float x, float z)[] doors = {
		(RoomType.BEDROOM_1, RoomType.DINING, MoveAxis.X_AXIS, 4, 0),
		(RoomType.BEDROOM_1, RoomType.GALLERY_20, MoveAxis.Z_AXIS, 8, -4),
		(RoomType.SMALL_DINING, RoomType.DINING, MoveAxis.Z_AXIS, 0, 4),
		(RoomType.DINING, RoomType.CLOTHE, MoveAxis.Z_AXIS, 8, 4),
		(RoomType.DINING, RoomType.GALLERY_17, MoveAxis.X_AXIS, 4, 8),
		(RoomType.SMALL_DINING, RoomType.GALLERY_18, MoveAxis.X_AXIS, -4, 8),
		(RoomType.GALLERY_18, RoomType.GALLERY_17, MoveAxis.Z_AXIS, 0, 12),
		(RoomType.GALLERY_20, RoomType.CLOTHE, MoveAxis.X_AXIS, 12, 0),
		(RoomType.MAZE, RoomType.GALLERY_18, MoveAxis.Z_AXIS, -8, 12),
		(RoomType.ENDING, RoomType.ENDING, MoveAxis.X_AXIS, -4, 16),
		(RoomType.BEDROOM_1, RoomType.DINING, MoveAxis.X_AXIS, 6.5f, 0),
		(RoomType.SMALL_DINING, RoomType.DINING, MoveAxis.Z_AXIS, 0, 1.5f),
		(RoomType.DINING, RoomType.CLOTHE, MoveAxis.Z_AXIS, 8, 1.5f),
		(RoomType.DINING, RoomType.GALLERY_17, MoveAxis.X_AXIS, 1.5f, 8),
		(RoomType.ELECTRIC, RoomType.GALLERY_19, MoveAxis.X_AXIS, 20, 8),
		(RoomType.MONITOR, RoomType.GALLERY_19, MoveAxis.Z_AXIS, 16, 12),
		(RoomType.GALLERY_17, RoomType.MONITOR, MoveAxis.Z_AXIS, 8, 12),
		(RoomType.SMALL_DINING, RoomType.GALLERY_18, MoveAxis.X_AXIS, -6.5f, 8),
		(RoomType.TOPROOM, RoomType.GALLERY_20, MoveAxis.X_AXIS, 12, -8),
	};

	/// <summary>
	/// Props by Property, then the plier of maze TIC (built with its maze).
	/// </summary>
	static readonly Vector3[] props = {
		new Vector3(6, 0.2f, 2), new Vector3(2, 0.2f, -2), new Vector3(-6, 0.2f, 2), new Vector3(12, 0.2f, 2),
		new Vector3(4, 0.2f, -7), new Vector3(9.5f, 0.2f, 14.5f), new Vector3(10, 0.2f, -6)
	};

	/// <summary>
	/// Diaries 1 to 3: entry i gets diaryIndex i + 1. The maze pieces carry diaries 4 and 5.
	/// </summary>
	static readonly Vector3[] diaries = { new Vector3(6, 0.3f, -2), new Vector3(-4, 0.3f, 6), new Vector3(12, 0.3f, -6) };

	/// <summary>
	/// Device.start calls this before it asks for scene 2, so the night builder is in place when
	/// that scene loads.
	/// </summary>
	public static void register()
	{
		PlayerLoop.levels[1] = buildLoading;
		PlayerLoop.levels[2] = buildNight;
	}

	static void buildLoading()
	{
		// GUI positions are screen fractions: on the 800x480 screen the loading text sits at (400,
		// 48).
		make("Loading", Vector3.zero, null).AddComponent<Loading>().txtLoading = text("txtLoading", new Vector3(0.5f, 0.1f, 1), null);
	}

	static void buildNight()
	{
		// enterMaze and exitMaze switch this root off and on as a whole, so fixed level objects
		// are parented to it. Monsters, papers and the player are built without a parent and are
		// not switched with it.
		Transform scene = make("Scene", Vector3.zero, null).transform;
		// The state, monster and time controllers, the touch helper and the UI switcher share one
		// GameObject and are reached later through Instance<T>.instance.
		GameStateController game = make("GameStateController", Vector3.zero, null).AddComponent<GameStateController>();
		MonsterController monsters = game.gameObject.AddComponent<MonsterController>();
		TimeController time = game.gameObject.AddComponent<TimeController>();
		game.gameObject.AddComponent<TouchHelper>();
		game.gameObject.AddComponent<UISwitcher>();
		game.ojScene = scene.gameObject;
		game.hand = make("Hand", Vector3.zero, null).AddComponent<Hand>();
		game.ojFlames = make("Flames", new Vector3(12, 0, -12), null);
		// The flames start hidden until GameStateController.showFlames turns them on.
		game.ojFlames.active = false;

		game.doorList = new Door[doors.Length];
		for (int i = 0; i < doors.Length; i++)
		{
			var d = doors[i];
			// A door centred at height 1 with height 2 spans the floor up to 2. An X_AXIS door is
			// 1.6 along x and 0.2 thick in z; a Z_AXIS door is the reverse.
			Door door = solid<Door>("Door" + i, new Vector3(d.x, 1, d.z), d.axis == MoveAxis.X_AXIS ? new Vector3(1.6f, 2, 0.2f) : new Vector3(0.2f, 2, 1.6f), scene);
			door.gameObject.AddComponent<Animation>();
			door.roomType_Side_1 = d.side1;
			door.roomType_Side_2 = d.side2;
			door.moveAxis = d.axis;
			// Index 9 is the ENDING door, 14 the ELECTRIC to GALLERY_19 door and 18 the TOPROOM to
			// GALLERY_20 door.
			door.isFreeze = i == 9 || i == 14 || i == 18;
			game.doorList[i] = door;
		}
		solid<Bed>("Bed1", new Vector3(2, 0.3f, -6.5f), new Vector3(1.5f, 0.6f, 2), scene).numBed = 1;
		solid<Bed>("Bed2", new Vector3(6, 0.3f, -6.5f), new Vector3(1.5f, 0.6f, 2), scene).numBed = 2;
		Transform cupboard = make("Cupboard", new Vector3(14.5f, 0, 14.5f), scene).transform;
		cupboard.gameObject.AddComponent<Animation>();
		// The box is a child of the cupboard, which carries the Animation.
		solid<Box>("Box", new Vector3(14.5f, 1, 14.5f), new Vector3(1, 2, 1), cupboard);
		solid<HideTree>("Tree", new Vector3(6, 1, 6), new Vector3(1, 2, 1), scene);
		solid<Computer>("Computer", new Vector3(11.5f, 0.5f, 9), new Vector3(1, 1, 0.5f), scene);
		solid<Phonograph>("Phonograph", new Vector3(14, 0.5f, 6), new Vector3(0.6f, 0.6f, 0.6f), scene);
		// Only a trigger: solid returns the Collider itself, so no second component is added.
		solid<Collider>("ColliderGirl", new Vector3(2, 1, 6), new Vector3(2, 2, 2), scene).isTrigger = true;

		time.diarys = new Paper[diaries.Length];
		for (int i = 0; i < diaries.Length; i++)
		{
			time.diarys[i] = paper("Diary" + (i + 1), Type.DIARY, i + 1, diaries[i], null);
		}
		time.map = paper("Map", Type.MAP, 1, new Vector3(10, 0.3f, 2), null);
		// The map's own Renderer is the only one its ObjectFlash flashes.
		Renderer mapRenderer = time.map.gameObject.AddComponent<Renderer>();
		time.map.gameObject.AddComponent<ObjectFlash>().flashRenders = new Renderer[] { mapRenderer };
		time.ticket = paper("Ticket", Type.TICKET, 1, new Vector3(2, 0.3f, 2), null);

		// Eight slots: the loop below fills 0 to 6, and buildMaze later writes the plier at
		// OJProp.PLIER, so that index must fall inside the array.
		game.ojPropList = new PropsBase[8];
		for (int i = 0; i < props.Length; i++)
		{
			// Slot i holds Property i and is named after it, so props must list its points in
			// Property order. For example, slot 0 at (6, 0.2, 2) is (Property)0.
			game.ojPropList[i] = prop(((Property)i).ToString(), (Property)i, props[i], null);
		}

		// Path entries are RoomType numbers. monster places each monster at
		// positonInRoom[firstPath[0] - 1]: the clown starts in room 18 at positonInRoom[17]. The
		// last argument is startTime.
		monsters.clown = monster<Clown>("Clown", MonsterType.CLOWN, new int[] { 18, 17, 1, 17 }, new int[] { 18, 3, 2, 17 }, 10);
		// Only the clown walks by NavMeshAgent, at speed 2, the same as the player's walkSpeed.
		monsters.clown.clownNavMeshAgent = monsters.clown.gameObject.AddComponent<NavMeshAgent>();
		monsters.clown.clownNavMeshAgent.speed = 2;
		monsters.girl = monster<Girl>("Girl", MonsterType.GIRL, new int[] { 3, 18, 17, 18 }, new int[] { 3, 18, 17, 18 }, 8);
		monsters.monkey = monster<Monkey>("Monkey", MonsterType.MONKEY, new int[] { 5, 2, 3, 2 }, new int[] { 5, 2, 3, 2 }, 15);
		monsters.rabbit = monster<Rabbit>("Rabbit", MonsterType.RABBIT, new int[] { 20, 7, 20, 5 }, new int[] { 5, 2, 3 }, 12);
		monsters.noHeadMan = make("NoHeadMan", Vector3.zero, null).AddComponent<NoHeadMan>();
		monsters.noHeadMan.path1 = new int[] { 5, 20 };
		monsters.noHeadMan.path2 = new int[] { 7, 20 };
		monsters.noHeadMan.path3 = new int[] { 3, 18 };
		monsters.noHeadMan.moveIntervalTime = new int[] { 40, 38, 36, 34, 32, 30, 28 };

		AudioController audio = make("Audio", Vector3.zero, null).AddComponent<AudioController>();
		// Each public AudioSource field of AudioController gets its own AudioSource on the Audio
		// object, so such fields need not be listed here.
		foreach (FieldInfo field in typeof(AudioController).GetFields())
		{
			if (field.FieldType == typeof(AudioSource))
			{
				field.SetValue(audio, audio.gameObject.AddComponent<AudioSource>());
			}
		}
		// This must follow the loop, because before it these fields hold no source.
		audio.audioRaido.loop = true;
		audio.audioElec.loop = true;

		buildPlayer();
		buildMaze(game);

		// Depths run from 0 for UIPlaying to 50 for the exit dialog. The two buy dialogs share 30,
		// and the game-over and show-time UIs share 40.
		ui<UIPlaying>("UIPlaying", 0);
		ui<UIPause>("UIPause", 10);
		UIMonitor monitor = ui<UIMonitor>("UIMonitor", 5);
		monitor.lift = make("Lift", Vector3.zero, null);
		monitor.lift.AddComponent<Animation>();
		ui<UIRateDialog>("UIRateDialog", 20);
		ui<UIBuyPropDialog>("UIBuyPropDialog", 30);
		ui<UIBuyPowerDialog>("UIBuyPowerDialog", 30);
		ui<UIGameOver>("UIGameOver", 40);
		ui<UIShowTime>("UIShowTime", 40);
		ui<UIExitGameDialog>("UIExitGameDialog", 50);

		TutorialController tutorial = game.gameObject.AddComponent<TutorialController>();
		tutorial.textTip = text("textTip", new Vector3(0.5f, 0.62f, 0), null);
		// The tip text starts hidden.
		tutorial.textTip.gameObject.active = false;
	}

	/// <summary>
	/// The player: a body that walks, with the looking camera and its GUI layers as a child.
	/// </summary>
	static void buildPlayer()
	{
		// The body starts at the first born point and carries the physics, collider, agent and
		// MainCamera. The camera, the GUI layers and the attack poses hang under CameraRotation,
		// so they turn with the view.
		GameObject body = make("Player", Global.cameraPostion_Born[0], null);
		body.transform.localScale = new Vector3(0.6f, 1.2f, 0.6f);
		body.AddComponent<Rigidbody>();
		body.AddComponent<Collider>();
		body.AddComponent<NavMeshAgent>();
		MainCamera player = body.AddComponent<MainCamera>();
		player.rotateSensitivity_X = 90;
		player.rotateSensitivity_Y = 60;
		player.walkSpeed = 2;
		player.transCameraRotation = make("CameraRotation", body.transform.position, body.transform).transform;
		player.camera = player.transCameraRotation.gameObject.AddComponent<Camera>();
		player.guiLayer = player.transCameraRotation.gameObject.AddComponent<GUILayer>();
		GameObject guiCamera2 = make("GUICamera2", body.transform.position, player.transCameraRotation);
		guiCamera2.layer = 8;
		player.guiLayer2 = guiCamera2.AddComponent<GUILayer>();
		player.attackCamera = make("AttackCamera", body.transform.position, player.transCameraRotation);
		// The attack camera and the attack rabbit start inactive.
		player.attackCamera.active = false;
		// Each attack pose is 0.6 below the body and 1.2 along world z at build time. The rabbit
		// has no parent, so it does not follow the view.
		Vector3 pose = body.transform.position + new Vector3(0, -0.6f, 1.2f);
		player.clownTrans = make("ClownPose", pose, player.transCameraRotation).transform;
		player.girlTrans = make("GirlPose", pose, player.transCameraRotation).transform;
		player.monkeyTrans = make("MonkeyPose", pose, player.transCameraRotation).transform;
		player.rabbit = make("AttackRabbit", pose, null);
		player.rabbit.AddComponent<Animation>();
		player.rabbit.active = false;

		GameObject stick = make("JoyStick", new Vector3(0.03f, 0.2f, 5), null);
		// Device.stick takes the centre as position times screen size plus half the 120-pixel
		// inset: (0.03 * 800 + 60, 0.2 * 480 + 60) = (84, 156).
		stick.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 120, 120);
		stick.guiTexture.texture = new Texture("joystick");
		player.mJoystick = stick.AddComponent<MyJoyStick>();
	}

	/// <summary>
	/// Maze pieces B, F and TIC in their factories' pools; each maze door leads forward (-x) to the
	/// next piece, placed by the controller's offset for the door's which.
	/// </summary>
	static void buildMaze(GameStateController game)
	{
		MazeController mazes = make("MazeController", Vector3.zero, null).AddComponent<MazeController>();
		// Offsets pair with a maze door's which: B's door (which 0) sits at x -2.5 against offset
		// -3, and the F and TIC doors (which 1 and 2) sit at x -6 against -7.
		mazes.mazeOffests = new Vector3[] { new Vector3(-3, 0, 0), new Vector3(-7, 0, 0), new Vector3(-7, 0, 0) };
		FactoryController factories = mazes.gameObject.AddComponent<FactoryController>();
		factories.factorys = new FactoryBase[3];

		// The pieces chain B to F, F to TIC, and TIC back to B.
		Maze b = mazePiece(MazeType.B, factories, MazeType.F, 0, -2.5f);
		// Exit doors are turned to lie along x, overriding the scale that mazeDoor sets.
		mazeDoor("ExitDoorB", b, new Vector3(-1.2f, 1, -0.9f), true).transform.localScale = new Vector3(1.6f, 2, 0.2f);
		string[] parts = { "PartOne", "PartTwo", "PartThree", "PartFour" };
		for (int i = 0; i < parts.Length; i++)
		{
			// These are 3 by 3 triggers at z offsets 3, 7, 11 and 15 from the piece.
			solid<Collider>(parts[i], at(b, 0, 1, 3 + 4 * i), new Vector3(3, 2, 3), b.transform).isTrigger = true;
		}
		b.pathAtMaze = new GameObject[] { make("PathB0", at(b, 0, 0, 19), b.transform), make("PathB1", at(b, 0, 0, 13), b.transform), make("PathB2", at(b, 0, 0, 17), b.transform) };
		b.clown = make("MazeClownB", at(b, 0, 0, 19), b.transform).AddComponent<MazeClown>();
		b.diary = paper("DiaryMazeB", Type.DIARY, 4, at(b, -1.5f, 0.3f, 1.2f), b.transform);

		Maze f = mazePiece(MazeType.F, factories, MazeType.TIC, 1, -6);
		f.diary = paper("DiaryMazeF", Type.DIARY, 5, at(f, -3, 0.3f, 1), f.transform);

		Maze tic = mazePiece(MazeType.TIC, factories, MazeType.B, 2, -6);
		mazeDoor("ExitDoorTIC", tic, new Vector3(-3, 1, -1.2f), true).transform.localScale = new Vector3(1.6f, 2, 0.2f);
		game.ojPropList[(int)OJProp.PLIER] = prop("Plier", Property.KEY, at(tic, -3, 0.2f, 1), tic.transform);
		// prop marks it CLICKABLE, so this line must come after it to leave the plier USED.
		game.ojPropList[(int)OJProp.PLIER].state = State.USED;

		foreach (Maze maze in new Maze[] { b, f, tic })
		{
			// All three pieces start inactive.
			maze.gameObject.SetActiveRecursively(false);
		}
	}

	static Maze mazePiece(MazeType type, FactoryController factories, MazeType next, int which, float doorX)
	{
		FactoryBase factory = make("Factory" + type, Vector3.zero, null).AddComponent<FactoryBase>();
		factory.factoryCtrl = factories;
		// The cast carries MazeType's number over, so each MazeType must match its ObjectType
		// value for value.
		factory.objectType = (ObjectType)type;
		Maze maze = make("Maze" + type, Global.mazePosition, factory.transform).AddComponent<Maze>();
		maze.mazeType = type;
		maze.ojFreezeDoor = make("FreezeDoor" + type, at(maze, 0.5f, 1, 0), maze.transform);
		MazeDoor door = mazeDoor("Door" + type, maze, new Vector3(doorX, 1, 0), false);
		door.current = type;
		door.destination = next;
		door.location = Location.FORWARD;
		door.which = which;
		factory.usebleList = new List<GameObject> { maze.gameObject };
		factory.prefab = maze.gameObject;
		return maze;
	}

	static MazeDoor mazeDoor(string name, Maze maze, Vector3 local, bool isExit)
	{
		// local is an offset from the piece, not a world point. The default size is 0.2 along x
		// and 1.6 along z.
		MazeDoor door = solid<MazeDoor>(name, at(maze, local.x, local.y, local.z), new Vector3(0.2f, 2, 1.6f), maze.transform);
		door.gameObject.AddComponent<Animation>();
		door.isExit = isExit;
		return door;
	}

	static Vector3 at(Maze maze, float x, float y, float z)
	{
		// The offset is added in world axes to the piece's position, with no rotation or scale
		// applied.
		return maze.transform.position + new Vector3(x, y, z);
	}

	static T monster<T>(string name, MonsterType type, int[] firstPath, int[] secondPath, float startTime) where T : Monster
	{
		T monster = solid<T>(name, Global.positonInRoom[firstPath[0] - 1], new Vector3(0.8f, 2, 0.8f), null);
		monster.gameObject.AddComponent<Animation>();
		monster.monsterType = type;
		monster.currentRoomType = (RoomType)firstPath[0];
		monster.firstPath = firstPath;
		monster.secondPath = secondPath;
		monster.startTime = startTime;
		// The skin is a child placed at the body's own position.
		monster.ojSkinRender = make(name + "Skin", monster.transform.position, monster.transform);
		return monster;
	}

	static Paper paper(string name, Type type, int index, Vector3 position, Transform parent)
	{
		Paper paper = solid<Paper>(name, position, new Vector3(0.5f, 0.3f, 0.5f), parent);
		paper.type = type;
		paper.diaryIndex = index;
		return paper;
	}

	static PropsBase prop(string name, Property property, Vector3 position, Transform parent)
	{
		PropsBase prop = solid<PropsBase>(name, position, new Vector3(0.5f, 0.4f, 0.5f), parent);
		prop.property = property;
		// Every prop starts CLICKABLE; callers change its state afterwards.
		prop.state = State.CLICKABLE;
		return prop;
	}

	static T ui<T>(string name, float depth) where T : UIBase
	{
		T ui = make(name, Vector3.zero, null).AddComponent<T>();
		ui.prefabName = name;
		ui.uiDepth = depth;
		return ui;
	}

	static MyText text(string name, Vector3 position, Transform parent)
	{
		GameObject go = make(name, position, parent);
		go.AddComponent<GUIText>();
		return go.AddComponent<MyText>();
	}

	static T solid<T>(string name, Vector3 position, Vector3 scale, Transform parent) where T : Component
	{
		GameObject go = make(name, position, parent);
		go.transform.localScale = scale;
		Collider collider = go.AddComponent<Collider>();
		// Every solid gets a Collider first. When T is Collider, that collider is returned instead
		// of adding a second.
		return typeof(T) == typeof(Collider) ? collider as T : go.AddComponent<T>();
	}

	static GameObject make(string name, Vector3 position, Transform parent)
	{
		GameObject go = new GameObject(name);
		// Position is set before parenting. Unity keeps the world position when the parent
		// changes, so every position passed in stays a world point.
		go.transform.position = position;
		if (parent != null)
		{
			go.transform.parent = parent;
		}
		return go;
	}
}
