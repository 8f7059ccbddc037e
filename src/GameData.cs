/*
 * Keeps settings, story flags, phone battery and collected items in statics. init loads them from
 * PlayerPrefs, and saveAllData writes them all back. Bools are stored as ints 1 or 0, and each
 * list entry has its own key, such as diary0, map3 or property6.
 */
using UnityEngine;

/// <summary>
/// What the player keeps between runs, saved in PlayerPrefs.
/// </summary>
public class GameData
{
	public static bool isMusicOn = true;
	public static bool isSoundOn = true;
	public static bool isNotification = true;
	public static bool isEnding;
	public static bool isGetDoll;
	public static bool isGetBanana;
	public static bool isGetCD;
	public static int batteryNum_Phone = 100;

	/// <summary>
	/// There is one flag per entry of Global.Diary; the other lists hold seven entries.
	/// </summary>
	public static bool[] diaryList = new bool[Global.Diary.Length];
	public static bool[] mapList = new bool[7];
	public static bool[] ticketList = new bool[7];
	public static int[] properyList = new int[7];

	/// <summary>
	/// Loads every value and lists each property in stock in GameController.propertys.
	/// </summary>
	public static void init()
	{
		isMusicOn = getBool("isMusicOn", true);
		isSoundOn = getBool("isSoundOn", true);
		isNotification = getBool("isNotification", true);
		isEnding = getBool("isEnding", false);
		isGetDoll = getBool("isGetDoll", false);
		isGetBanana = getBool("isGetBanana", false);
		isGetCD = getBool("isGetCD", false);
		batteryNum_Phone = PlayerPrefs.GetInt("batteryNum_Phone", 100);
		loadList("diary", diaryList);
		loadList("map", mapList);
		loadList("ticket", ticketList);
		// The list is cleared first so that a repeated init does not list a property twice. A
		// property is listed when its stored count is above 0.
		GameController.propertys.Clear();
		for (int i = 0; i < properyList.Length; i++)
		{
			properyList[i] = PlayerPrefs.GetInt("property" + i, 0);
			if (properyList[i] > 0)
			{
				GameController.propertys.Add((Property)i);
			}
		}
	}

	public static void saveAllData()
	{
		setBool("isMusicOn", isMusicOn);
		setBool("isSoundOn", isSoundOn);
		setBool("isNotification", isNotification);
		setBool("isEnding", isEnding);
		setBool("isGetDoll", isGetDoll);
		setBool("isGetBanana", isGetBanana);
		setBool("isGetCD", isGetCD);
		PlayerPrefs.SetInt("batteryNum_Phone", batteryNum_Phone);
		saveList("diary", diaryList);
		saveList("map", mapList);
		saveList("ticket", ticketList);
		for (int i = 0; i < properyList.Length; i++)
		{
			PlayerPrefs.SetInt("property" + i, properyList[i]);
		}
		// Save writes the keys set above to storage.
		PlayerPrefs.Save();
	}

	static bool getBool(string key, bool defaultValue)
	{
		// Any stored number other than 1 reads as false.
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}

	static void setBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	static void loadList(string key, bool[] list)
	{
		for (int i = 0; i < list.Length; i++)
		{
			list[i] = getBool(key + i, false);
		}
	}

	static void saveList(string key, bool[] list)
	{
		for (int i = 0; i < list.Length; i++)
		{
			setBool(key + i, list[i]);
		}
	}
}
