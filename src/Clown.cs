using UnityEngine;

/// <summary>
/// The clown walks on its NavMeshAgent from room to room; doors it passes open for it and track its
/// room on the way.
/// </summary>
public class Clown : Monster {
	public NavMeshAgent clownNavMeshAgent;

	/// <summary>
	/// The room centre it walks to, zero while it stands.
	/// </summary>
	public Vector3 destination;
	public RoomType destinationRoom;
	public bool isToTheDoorSide;

	public override void init() {
		base.init();
		destination = Vector3.zero;
		isToTheDoorSide = false;
		clownNavMeshAgent.enabled = true;
	}

	public override void moveToNextRoom() {
		preRoomType = currentRoomType;
		RoomType nextRoom = (RoomType)currentPath[indexOfPath];
		getNextIndex();
		if ((isLightedGallery17 || isLightedGallery19) && nextRoom == RoomType.MONITOR) {
			nextRoom = (RoomType)currentPath[indexOfPath];
			getNextIndex();
		}
		isLightedGallery17 = false;
		isLightedGallery19 = false;
		walkTo(nextRoom);
	}

	public void toGallery17() {
		walkTo(RoomType.GALLERY_17);
	}

	public void toGallery19() {
		walkTo(RoomType.GALLERY_19);
	}

	void walkTo(RoomType roomType) {
		destinationRoom = roomType;
		isToTheDoorSide = roomType == RoomType.MONITOR;
		destination = Global.positonInRoom[(int)roomType - 1];
		clownNavMeshAgent.destination = destination;
		animation.Play("walk");
	}

	new void Update() {
		base.Update();
		if (destination == Vector3.zero || Vector3.Distance(transform.position, destination) > 0.1f) {
			return;
		}
		destination = Vector3.zero;
		isToTheDoorSide = false;
		clownNavMeshAgent.Stop();
		currentRoomType = destinationRoom;
		timer = 0;
		getStayTime();
		refreshPosition();
		if (currentRoomType == Instance<MainCamera>.instance.currentRoomType) {
			reachUserRoom();
		}
	}
}
