using UnityEngine;

/// <summary>
/// The shown maze pieces: the one the player is in and the one behind an opened maze door.
/// </summary>
public class MazeController : Instance<MazeController> {
	public Maze currentMaze;
	public Maze otherShowMaze;

	/// <summary>
	/// Where the piece behind a maze door lies from the current one, by the door's which.
	/// </summary>
	public Vector3[] mazeOffests;

	public Maze getMaze(MazeType type) {
		return Instance<FactoryController>.instance.create((ObjectType)type).GetComponent<Maze>();
	}

	public Vector3 getMazeOffest(int which) {
		return mazeOffests[which];
	}

	public float getEulerAnglesY() {
		return currentMaze.transform.eulerAngles.y;
	}

	public MazeType getCurrentMazeType() {
		return currentMaze.mazeType;
	}

	public void enterMaze() {
		currentMaze = getMaze(MazeType.B);
		currentMaze.transform.position = Global.mazePosition;
		currentMaze.transform.eulerAngles = Vector3.zero;
		currentMaze.show();
		otherShowMaze = null;
	}

	public void exitMaze() {
		recycle(currentMaze);
		recycle(otherShowMaze);
		currentMaze = null;
		otherShowMaze = null;
	}

	void recycle(Maze maze) {
		if (maze == null) {
			return;
		}
		foreach (MazeDoor door in maze.GetComponentsInChildren<MazeDoor>(true)) {
			door.CancelInvoke();
		}
		maze.hide();
		Instance<FactoryController>.instance.recycle((ObjectType)maze.mazeType, maze.gameObject);
	}

	/// <summary>
	/// Hides the shown pieces while the monitor is watched; only the roots switch, so resumeState
	/// finds everything inside as it was.
	/// </summary>
	public void hideAllMaze() {
		currentMaze.gameObject.active = false;
		if (otherShowMaze != null) {
			otherShowMaze.gameObject.active = false;
		}
	}

	public void resumeState() {
		currentMaze.gameObject.active = true;
		if (otherShowMaze != null) {
			otherShowMaze.gameObject.active = true;
		}
	}

	public void hideClown() {
		if (currentMaze.clown != null) {
			currentMaze.clown.gameObject.SetActiveRecursively(false);
		}
	}
}
