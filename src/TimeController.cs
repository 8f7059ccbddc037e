using UnityEngine;

/// <summary>
/// The night's clock and power: an hour passes each Global.timeOfOneHour seconds from 11 PM to
/// 6 AM, when the night is survived; the computer's battery drains while the monitor is watched
/// (the phone's while the phone is used), and the gallery lights are on its switches.
/// </summary>
public class TimeController : Instance<TimeController>
{
	public static int currentDay = 1;

	/// <summary>
	/// The hour on the clock; the night starts at 11 PM.
	/// </summary>
	public int currentTime = 11;
	public int batteryNum_Computer = 100;
	public bool isShouldLight17;
	public bool isShouldLight19;
	public bool isUsingPhone;

	public Paper[] diarys;
	public Paper map;
	public Paper ticket;

	float batteryTimer;
	float clockTimer;

	/// <summary>
	/// A new night: full power, lights off, and the papers not yet collected lie in their places.
	/// </summary>
	public void init()
	{
		currentTime = 11;
		batteryNum_Computer = 100;
		isShouldLight17 = false;
		isShouldLight19 = false;
		isUsingPhone = false;
		batteryTimer = 0;
		clockTimer = 0;
		foreach (Paper diary in diarys)
		{
			diary.gameObject.SetActiveRecursively(!GameData.diaryList[diary.diaryIndex - 1]);
		}
		map.gameObject.SetActiveRecursively(!GameData.mapList[currentDay - 1]);
		ticket.gameObject.SetActiveRecursively(!GameData.ticketList[ticket.diaryIndex - 1]);
		Instance<GameStateController>.instance.getDoor(18).isFreeze = !GameData.mapList[2];
	}

	/// <summary>
	/// A creature standing in a lit gallery is marked, and leaves it.
	/// </summary>
	public void refreshLight()
	{
		foreach (Monster monster in Instance<MonsterController>.instance.getMonsters())
		{
			monster.isLightedGallery17 = isShouldLight17 && monster.currentRoomType == RoomType.GALLERY_17;
			monster.isLightedGallery19 = isShouldLight19 && monster.currentRoomType == RoomType.GALLERY_19;
		}
	}

	public void refreshDiaryPosition()
	{
		foreach (Paper diary in diarys)
		{
			diary.refreshPosition();
		}
	}

	public void refreshMapPosition()
	{
		map.refreshPosition();
	}

	/// <summary>
	/// The clock runs while the night plays; at 6 AM the next night begins, as through the ending
	/// door. One charge a second while the monitor is watched; at none the monitor goes dark.
	/// </summary>
	void Update()
	{
		if (!Instance<GameStateController>.instance.isPauseGame && (clockTimer += Time.deltaTime) >= Global.timeOfOneHour)
		{
			clockTimer -= Global.timeOfOneHour;
			currentTime = currentTime % 12 + 1;
			UIPlaying.instance.updateTime();
			if (currentTime == 6)
			{
				if (Instance<MainCamera>.instance.isInMaze)
				{
					Instance<GameStateController>.instance.exitMaze();
				}
				Platform.flurryEventDaysSuccess(currentDay);
				currentDay++;
				Instance<GameStateController>.instance.stateMachine.changeState(GameStateSwitchDay.getInstance());
				return;
			}
		}
		if (!Instance<MainCamera>.instance.stateMachine.isInState(MainCameraStateWatchMonitor.getInstance()))
		{
			return;
		}
		batteryTimer += Time.deltaTime;
		if (batteryTimer < 1)
		{
			return;
		}
		batteryTimer -= 1;
		int battery = isUsingPhone ? --GameData.batteryNum_Phone : --batteryNum_Computer;
		UIMonitor.instance.refreshBattery(battery);
		if (battery <= 0)
		{
			Instance<AudioController>.instance.play(AudioType.LACK_OF_POWER);
			UIMonitor.instance.back();
		}
	}
}
