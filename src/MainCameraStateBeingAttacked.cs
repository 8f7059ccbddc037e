using UnityEngine;

public class MainCameraStateBeingAttacked : State<MainCamera>
{
	static MainCameraStateBeingAttacked instance;

	public MonsterType monsterType;

	public static MainCameraStateBeingAttacked getInstance()
	{
		if (instance == null)
		{
			instance = new MainCameraStateBeingAttacked();
		}
		return instance;
	}

	/// <summary>
	/// Every other camera state ends here when a creature forces its attack.
	/// </summary>
	public static void attackBy(MainCamera owner, MonsterType monsterType)
	{
		getInstance().monsterType = monsterType;
		owner.stateMachine.changeState(getInstance());
	}

	public override void enter(MainCamera owner)
	{
		owner.playAttackAnimation(monsterType, true);
	}
}
