using UnityEngine;

public class Girl : Monster {
	/// <summary>
	/// The rabbit holds the girl back until it reaches the dining room.
	/// </summary>
	public bool isCanMove;

	/// <summary>
	/// She stays for the night in the room where the doll lies.
	/// </summary>
	public override void moveToNextRoom() {
		PropsBase doll = Instance<GameStateController>.instance.ojPropList[(int)Property.DOLL];
		if (!isCanMove || (doll.state == State.USED && doll.currentRoomType == currentRoomType)) {
			return;
		}
		walkPath();
	}
}
