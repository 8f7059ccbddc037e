using UnityEngine;

public class Monkey : Monster {
	/// <summary>
	/// Angry when its banana was taken.
	/// </summary>
	public bool isAngry;

	public override void init() {
		base.init();
		isAngry = GameData.isGetBanana;
	}

	/// <summary>
	/// It calms down and stays in the room where the banana lies.
	/// </summary>
	public override void moveToNextRoom() {
		PropsBase banana = Instance<GameStateController>.instance.ojPropList[(int)Property.BANANA];
		if (banana.state == State.USED && banana.currentRoomType == currentRoomType) {
			isAngry = false;
			return;
		}
		walkPath();
	}
}
