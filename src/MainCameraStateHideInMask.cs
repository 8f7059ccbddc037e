/*
 * Camera state for wearing the mask: enter puts it on and exit takes it off.
 */
using UnityEngine;

public class MainCameraStateHideInMask : State<MainCamera>
{
	static MainCameraStateHideInMask instance;

	public static MainCameraStateHideInMask getInstance()
	{
		if (instance == null)
		{
			instance = new MainCameraStateHideInMask();
		}
		return instance;
	}

	public override void enter(MainCamera owner)
	{
		owner.getOnMask();
	}

	public override void exit(MainCamera owner)
	{
		owner.getOffMask();
	}

	/// <summary>
	/// The mask fools every creature but the clown.
	/// </summary>
	public override void reachUserRoom(MainCamera owner, Monster monster)
	{
		// Any other creature reaching the room does nothing at all, not even the hidden-player
		// move that the bed, box and tree states call.
		if (monster.monsterType == MonsterType.CLOWN)
		{
			monster.attack();
		}
	}

	public override void forceAttack(MainCamera owner, MonsterType monsterType)
	{
		MainCameraStateBeingAttacked.attackBy(owner, monsterType);
	}
}
