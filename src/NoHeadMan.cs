/*
 * Moves a second figure around a looping path chosen at random, placing it from lookup tables for
 * each room and waiting a per-day interval between moves. After each move MonsterController checks
 * it against the rabbit. Sending it to the maze hides it and stops its movement.
 */
using UnityEngine;

public class NoHeadMan : MonoBehaviour {
	public int[] path1;
	public int[] path2;
	public int[] path3;
	
	public int[] moveIntervalTime;
	
	private int[] currentPath;
	private int indexOfPath;

	public RoomType currentRoomType;

	public float timer;

	public void init() {
		indexOfPath = 0;
		// Random.Range on ints excludes 10, so 0 to 3 picks path1 and 4 to 7 path2 (40% each), 8
		// to 9 path3 (20%).
		int randomValue = Random.Range(0, 10);
		if (randomValue >= 0 && randomValue <= 3) {
			currentPath = path1;
		}
		else if (randomValue >= 4 && randomValue <= 7) {
			currentPath = path2;
		}
		else {
			currentPath = path3;
		}
		
		transform.position = Global.noHeadManPositionInRoom[getIndex()];
		transform.eulerAngles = Global.noHeadManRotationInRoom[getIndex()];
		timer = 0;
		currentRoomType = (RoomType)currentPath[indexOfPath];
	}

	private int getIndex() {
		for (int i = 0; i < Global.noHeadManIndexOfRoom.Length; i++) {
			if ((RoomType)currentPath[indexOfPath] == Global.noHeadManIndexOfRoom[i]) {
				return i;
			}
		}
		
		// A room missing from the table is logged and placed at table entry 0.
		Debug.LogError("not find the room index");
		return 0;
	}

	// Update is called once per frame
	void Update () {
		if (Instance<GameStateController>.instance.isPauseGame) {
			return;
		}
		
		if (currentRoomType == RoomType.MAZE) {
			return;
		}
		
		timer += Time.deltaTime;
		
		// Only days 1 to 7 have an interval, read from moveIntervalTime[day - 1].
		if (TimeController.currentDay > 0 && TimeController.currentDay < 8 
			    && timer >= moveIntervalTime[TimeController.currentDay - 1]) {
			move();
		}
	}
	
	public void move() {
		indexOfPath++;
		if (indexOfPath >= currentPath.Length) {
			// The path loops back to its first room.
			indexOfPath = 0;
		}
		
		transform.position = Global.noHeadManPositionInRoom[getIndex()];
		transform.eulerAngles = Global.noHeadManRotationInRoom[getIndex()];
		timer = 0;
		currentRoomType = (RoomType)currentPath[indexOfPath];
		
		Instance<MonsterController>.instance.checkRabbitAndNoHeadMan();
	}
	
	public void toMaze() {
		gameObject.SetActiveRecursively(false);
		currentRoomType = RoomType.MAZE;
	}
}
