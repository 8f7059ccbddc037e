using UnityEngine;

/// <summary>
/// The creatures of the circus and the checks that concern them all.
/// </summary>
public class MonsterController : Instance<MonsterController>
{
	public Clown clown;
	public Girl girl;
	public Monkey monkey;
	public Rabbit rabbit;
	public NoHeadMan noHeadMan;

	/// <summary>
	/// The girl is not set up here: the rabbit holds her back until it reaches the dining room.
	/// </summary>
	public void init()
	{
		clown.init();
		monkey.init();
		rabbit.init();
		noHeadMan.init();
	}

	public Monster[] getMonsters()
	{
		return new Monster[] { clown, girl, monkey, rabbit };
	}

	public void checkRoom()
	{
		foreach (Monster monster in getMonsters())
		{
			if (monster.currentRoomType == Instance<MainCamera>.instance.currentRoomType)
			{
				monster.reachUserRoom();
			}
		}
	}

	/// <summary>
	/// The rabbit may not share the no-head man's room: it goes back where it came from.
	/// </summary>
	public void checkRabbitAndNoHeadMan()
	{
		if (rabbit.currentRoomType == noHeadMan.currentRoomType)
		{
			rabbit.currentRoomType = rabbit.preRoomType;
			rabbit.refreshPosition();
		}
	}

	public bool isAnyMonsterWillAttack()
	{
		return getWillAttackMonster() != null;
	}

	public Monster getWillAttackMonster()
	{
		foreach (Monster monster in getMonsters())
		{
			if (monster.isWillAttack)
			{
				return monster;
			}
		}
		return null;
	}

	public bool isHasMonsterAtGallery(RoomType roomType, MonsterType exceptType)
	{
		foreach (Monster monster in getMonsters())
		{
			if (monster.monsterType != exceptType && monster.currentRoomType == roomType)
			{
				return true;
			}
		}
		return false;
	}

	public void hideAllMonster()
	{
		foreach (Monster monster in getMonsters())
		{
			monster.gameObject.SetActiveRecursively(false);
		}
		noHeadMan.gameObject.SetActiveRecursively(false);
	}

	public void refreshPosition()
	{
		foreach (Monster monster in getMonsters())
		{
			monster.refreshPosition();
		}
	}
}
