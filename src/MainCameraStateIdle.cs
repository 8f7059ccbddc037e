/*
 * Default camera state with no enter or exit of its own: a creature reaching the player's room
 * attacks at once.
 */
using UnityEngine;

public class MainCameraStateIdle : State<MainCamera>
{
	static MainCameraStateIdle instance;

	public static MainCameraStateIdle getInstance()
	{
		if (instance == null)
		{
			instance = new MainCameraStateIdle();
		}
		return instance;
	}

	public override void reachUserRoom(MainCamera owner, Monster monster)
	{
		monster.attack();
	}

	public override void forceAttack(MainCamera owner, MonsterType monsterType)
	{
		MainCameraStateBeingAttacked.attackBy(owner, monsterType);
	}
}
