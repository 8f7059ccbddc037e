/*
 * Camera state for hiding in a bed: enter and exit move the view into and out of the bed chosen by
 * numBed.
 */
using UnityEngine;

public class MainCameraStateHideInBed : State<MainCamera>
{
	static MainCameraStateHideInBed instance;

	/// <summary>
	/// Which bed, 1-based; set by the bed before the state is entered.
	/// </summary>
	public int numBed;

	public static MainCameraStateHideInBed getInstance()
	{
		if (instance == null)
		{
			instance = new MainCameraStateHideInBed();
		}
		return instance;
	}

	public override void enter(MainCamera owner)
	{
		owner.hideInBed(numBed);
	}

	public override void exit(MainCamera owner)
	{
		owner.outOfBed();
	}

	public override void reachUserRoom(MainCamera owner, Monster monster)
	{
		// Unlike the idle state, a creature arriving here does not attack; it takes its
		// hidden-player move instead.
		monster.moveWhileUserHide();
	}

	public override void forceAttack(MainCamera owner, MonsterType monsterType)
	{
		MainCameraStateBeingAttacked.attackBy(owner, monsterType);
	}
}
