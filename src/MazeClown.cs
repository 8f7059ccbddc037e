using UnityEngine;

/// <summary>
/// The clown of maze B: it appears on the maze's path and walks at the player until it catches them.
/// </summary>
public class MazeClown : MonoBehaviour {
	public float speed = 1.5f;

	public void showAtMazeB(int part) {
		transform.position = Instance<MazeController>.instance.currentMaze.pathAtMaze[part].transform.position;
		gameObject.SetActiveRecursively(true);
	}

	void Update() {
		if (Instance<GameStateController>.instance.isPauseGame) {
			return;
		}
		Vector3 target = Instance<MainCamera>.instance.transform.position.setY(transform.position.y);
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if (Vector3.Distance(transform.position, target) < 1) {
			Instance<MonsterController>.instance.clown.forceAttack();
		}
	}
}
