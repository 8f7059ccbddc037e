using UnityEngine;

/// <summary>
/// Runs the night: starts the game at Start and drives its state machine; holds the level's doors,
/// props and scene root.
/// </summary>
public class GameStateController : Instance<GameStateController>
{
	public bool isPauseGame;
	public Hand hand;
	public StateMachine<GameStateController> stateMachine;

	/// <summary>
	/// Scripts reach doors by index: 14 the electric room's, 15 and 16 the monitor room's, 18 the top
	/// room's.
	/// </summary>
	public Door[] doorList;
	public GameObject ojScene;
	public PropsBase[] ojPropList;
	public GameObject ojFlames;

	void Start()
	{
		GameController.init();
		Invoke("hideFakeLoading", Platform.lanuchWaitTime);
		stateMachine = new StateMachine<GameStateController>(this);
		stateMachine.initState(GameStateSwitchDay.getInstance());
	}

	void Update()
	{
		stateMachine.update(Time.deltaTime);
	}

	void hideFakeLoading()
	{
		Platform.hideFakeLoading();
	}

	public Door getDoor(int index)
	{
		return doorList[index];
	}

	public void showFlames()
	{
		ojFlames.SetActiveRecursively(true);
	}

	public void hideFlames()
	{
		ojFlames.SetActiveRecursively(false);
	}

	public void enterMaze()
	{
		ojScene.SetActiveRecursively(false);
		Instance<MazeController>.instance.enterMaze();
		Instance<MainCamera>.instance.currentRoomType = RoomType.MAZE;
		Instance<MainCamera>.instance.enterMaze();
	}

	public void exitMaze()
	{
		Instance<MazeController>.instance.exitMaze();
		ojScene.SetActiveRecursively(true);
		Instance<MainCamera>.instance.exitMaze();
	}

	public void reachSurveillanceRoom()
	{
		Instance<TutorialController>.instance.isReachSurveillanceRoom = true;
		Platform.flurryEventFirstEnterMonitor();
	}

	public void outFirstRoom()
	{
		Instance<TutorialController>.instance.isOutRoom = true;
		Platform.flurryEventFirstOpenDoor();
	}

	public void resumeGame()
	{
		isPauseGame = false;
		Time.timeScale = 1;
	}
}
