/*
 * Camera state for watching the monitor: enter shows it and switches to the monitor screen, and
 * exit hides it and returns to the screen before; watching does not hide the player, so arriving
 * creatures attack.
 */
using UnityEngine;

public class MainCameraStateWatchMonitor : State<MainCamera>
{
	static MainCameraStateWatchMonitor instance;

	public static MainCameraStateWatchMonitor getInstance()
	{
		if (instance == null)
		{
			instance = new MainCameraStateWatchMonitor();
		}
		return instance;
	}

	public override void enter(MainCamera owner)
	{
		owner.showMonitor();
		Instance<UISwitcher>.instance.changeUI(UIMonitor.instance);
	}

	public override void exit(MainCamera owner)
	{
		owner.hideMonitor();
		Instance<UISwitcher>.instance.backToLastUI();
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
