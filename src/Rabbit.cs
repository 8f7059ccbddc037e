/*
 * Rabbit creature: picks one of its two paths, holds the girl still until it reaches the dining
 * room, and can schedule a delayed forced attack.
 */
using UnityEngine;

public class Rabbit : Monster {
	public bool isAttackForLift;
	
	public override void init () {
		base.init();
		
		// base.init already set firstPath and the start room; this keeps firstPath 7 times in 10
		// or swaps to secondPath.
		if (Random.Range(0, 10) < 7) {
			currentPath = firstPath;
		}
		else {
			currentPath = secondPath;
		}
		
		Instance<MonsterController>.instance.girl.isCanMove = false;
		
		cancelAttackForLift();
	}
	
	public override void moveToNextRoom() {
		// No step is taken while any creature is about to attack.
		if (Instance<MonsterController>.instance.isAnyMonsterWillAttack()) {
			return;
		}
		
		walkPath();

		if (currentRoomType == RoomType.DINING && !Instance<MonsterController>.instance.girl.isCanMove) {
		   Instance<MonsterController>.instance.girl.isCanMove = true;
		   Instance<MonsterController>.instance.girl.init();
		   Instance<AudioController>.instance.play(AudioType.SMILE);
		}
		
		Instance<MonsterController>.instance.checkRabbitAndNoHeadMan();
	}
	
	public void willAttackForLift() {
		// forceAttack runs in 30 seconds unless cancelAttackForLift cancels it first.
		Invoke("forceAttack", 30);
		isAttackForLift = true;
		
		if( Instance<UISwitcher>.instance.getCurrentUI(true) == UIMonitor.instance) {
			UIMonitor.instance.playCamera9Animation(true);
		}
	}
	
	public void cancelAttackForLift() {
		// The camera 9 animation is stopped only when an attack was pending.
		if (IsInvoking("forceAttack")) {
			CancelInvoke("forceAttack");
			UIMonitor.instance.playCamera9Animation(false);
		}
		
		isAttackForLift = false;
	}
}
