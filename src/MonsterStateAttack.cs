/*
 * Creature state whose only action is an attack as soon as it is entered.
 */
using UnityEngine;

public class MonsterStateAttack : State<Monster>
{
	static MonsterStateAttack instance;

	public static MonsterStateAttack getInstance()
	{
		if (instance == null)
		{
			instance = new MonsterStateAttack();
		}
		return instance;
	}

	public override void enter(Monster monster)
	{
		monster.attack();
	}
}
