using UnityEngine;

/// <summary>
/// One piece of the maze, taken from its factory's pool while it is shown.
/// </summary>
public class Maze : MonoBehaviour {
	public MazeType mazeType;
	public MazeClown clown;
	public GameObject[] pathAtMaze;
	public Paper diary;
	public GameObject ojFreezeDoor;
	public bool isWillHide;

	/// <summary>
	/// The clown waits unseen at the start of the path, the way back is open, and a diary already
	/// collected stays away.
	/// </summary>
	public void show() {
		gameObject.SetActiveRecursively(true);
		isWillHide = false;
		if (clown != null) {
			clown.transform.position = pathAtMaze[0].transform.position;
			clown.gameObject.SetActiveRecursively(false);
		}
		ojFreezeDoor.SetActiveRecursively(false);
		if (diary != null && GameData.diaryList[diary.diaryIndex - 1]) {
			diary.gameObject.SetActiveRecursively(false);
		}
	}

	public void hide() {
		gameObject.SetActiveRecursively(false);
	}

	public void showFreezeDoor() {
		ojFreezeDoor.SetActiveRecursively(true);
	}
}
