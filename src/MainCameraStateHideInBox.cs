/*
 * Camera state for hiding in the box: enter and exit put the view in and out of it, arriving
 * creatures take their hidden-player move instead of attacking, and a forced attack still gets
 * through.
 */
using UnityEngine;

public class MainCameraStateHideInBox : State<MainCamera>
{
	static MainCameraStateHideInBox instance;

	public static MainCameraStateHideInBox getInstance()
	{
		if (instance == null)
		{
			instance = new MainCameraStateHideInBox();
		}
		return instance;
	}

	public override void enter(MainCamera owner)
	{
		owner.hideInBox();
	}

	public override void exit(MainCamera owner)
	{
		owner.outOfBox();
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
