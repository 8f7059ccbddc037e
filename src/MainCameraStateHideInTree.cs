/*
 * Camera state for hiding in the tree: enter and exit move the view in and out of it; arriving
 * creatures take their hidden-player move, yet a forced attack still ends the hiding through the
 * attacked state.
 */
using UnityEngine;

public class MainCameraStateHideInTree : State<MainCamera>
{
	static MainCameraStateHideInTree instance;

	public static MainCameraStateHideInTree getInstance()
	{
		if (instance == null)
		{
			instance = new MainCameraStateHideInTree();
		}
		return instance;
	}

	public override void enter(MainCamera owner)
	{
		owner.hideInTree();
	}

	public override void exit(MainCamera owner)
	{
		owner.outOfTree();
	}

	public override void reachUserRoom(MainCamera owner, Monster monster)
	{
		monster.moveWhileUserHide();
	}

	public override void forceAttack(MainCamera owner, MonsterType monsterType)
	{
		MainCameraStateBeingAttacked.attackBy(owner, monsterType);
	}
}
