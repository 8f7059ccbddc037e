using UnityEngine;

/// <summary>
/// The game's tables. Rooms are 8x8 cells of the circus (x by z, floor at y 0, eyes at 0.6); the
/// maze lies far away at mazePosition.
/// </summary>
public class Global
{
	public static bool isLog = false;

	public static string[] Diary = new string[] {
		"Diary 1: The circus closed years ago, but the music never stopped.",
		"Diary 2: The clown walks the galleries after midnight.",
		"Diary 3: Julie left her doll in the dining room.",
		"Diary 4: The monkey only wants its banana back.",
		"Diary 5: The man without a head listens to the old records.",
		"Diary 6: Keep the lift running, or the rabbit comes.",
		"Diary 7: The way out is behind the gallery wall."
	};

	public static string[] notification = new string[] {
		"The circus is waiting for you tonight.",
		"Somebody is crying in the dining room."
	};

	/// <summary>
	/// Seconds of play an hour of the night lasts.
	/// </summary>
	public static float timeOfOneHour = 60;

	/// <summary>
	/// Seconds allowed between two presses of the lift button, per night.
	/// </summary>
	public static float[] timeToPressLift = new float[] { 60, 55, 50, 45, 40, 35, 30 };

	/// <summary>
	/// Centre of each room, indexed by RoomType minus 1.
	/// </summary>
	public static Vector3[] positonInRoom = new Vector3[] {
		new Vector3(12, 0, 12), new Vector3(4, 0, 4), new Vector3(-4, 0, 4), new Vector3(4, 0, -4),
		new Vector3(12, 0, 4), new Vector3(20, 0, 4), new Vector3(12, 0, -12),
		Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero,
		new Vector3(4, 0, 12), new Vector3(-4, 0, 12), new Vector3(20, 0, 12), new Vector3(12, 0, -4),
		new Vector3(100, 0, 100), new Vector3(-4, 0, 17)
	};

	/// <summary>
	/// Camera N of the monitor watches hasCameraRooms[N - 1].
	/// </summary>
	public static RoomType[] hasCameraRooms = new RoomType[] {
		RoomType.DINING, RoomType.SMALL_DINING, RoomType.GALLERY_19, RoomType.BEDROOM_1, RoomType.CLOTHE, RoomType.ELECTRIC,
		RoomType.TOPROOM, RoomType.GALLERY_17, RoomType.GALLERY_18, RoomType.GALLERY_20, RoomType.MONITOR
	};

	public static Vector3[] cameraPostion_Born = repeat(new Vector3(4, 0.6f, -4), 7);
	public static Vector3[] cameraRotation_Born = repeat(Vector3.zero, 7);
	public static RoomType[] cameraRoomType_Born = new RoomType[] {
		RoomType.BEDROOM_1, RoomType.BEDROOM_1, RoomType.BEDROOM_1, RoomType.BEDROOM_1, RoomType.BEDROOM_1, RoomType.BEDROOM_1, RoomType.BEDROOM_1
	};
	public static float cameraFieldOfView_born = 60;

	public static Vector3[] cameraPosition_Bed = new Vector3[] { new Vector3(2, 0.9f, -7.3f), new Vector3(6, 0.9f, -7.3f) };
	public static Vector3[] cameraRotation_Bed = new Vector3[] { new Vector3(30, 0, 0), new Vector3(30, 0, 0) };

	public static Vector3 cameraPosition_Tree = new Vector3(6.8f, 1, 6.8f);
	public static Vector3 cameraRotation_Tree = new Vector3(0, 225, 0);
	public static float cameraFieldOfView_Tree = 45;

	public static Vector3 cameraPosition_Closet = new Vector3(14.5f, 0.6f, 13.7f);

	/// <summary>
	/// Within 0.5 of MainCamera's computerPos, where the walk to the computer ends.
	/// </summary>
	public static Vector3 cameraPositionToComputer = new Vector3(11.52f, 0.62f, 9.78f);

	public static Vector3[] cameraPostionOnMonitor = onCameraRooms(new Vector3(-3, 2.5f, -3));
	public static Vector3[] cameraRotationOnMonitor = repeat(new Vector3(30, 45, 0), 11);
	public static float[] cameraFieldOfViewOnMonitor = new float[] { 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60 };

	public static Vector3 mazePosition = new Vector3(100, 0, 100);
	public static Vector3 enterMazePosition = new Vector3(100, 0.6f, 100);
	public static Vector3 enterMazeRotation = new Vector3(0, 270, 0);
	public static Vector3 exitMazePosition = new Vector3(4, 0.6f, 12);
	public static Vector3 exitMazeRotation = new Vector3(0, 90, 0);

	/// <summary>
	/// Where each creature stands in a camera room, indexed by camera slot.
	/// </summary>
	public static Vector3[] clownPositionInRoom = onCameraRooms(new Vector3(-1.5f, 0, 1.5f));
	public static Vector3[] clownRotationInRoom = repeat(new Vector3(0, 180, 0), 11);
	public static string[] clownAnimationName = repeat("idle", 11);
	public static Vector3[] girlPositionInRoom = onCameraRooms(new Vector3(1.5f, 0, 1.5f));
	public static Vector3[] girlRotationInRoom = repeat(new Vector3(0, 180, 0), 11);
	public static string[] girlAnimationName = repeat("idle", 11);
	public static Vector3[] monkeyPositionInRoom = onCameraRooms(new Vector3(-1.5f, 0, -1.5f));
	public static Vector3[] monkeyRotationInRoom = repeat(Vector3.zero, 11);
	public static string[] monkeyAnimationName = repeat("idle", 11);
	public static Vector3[] rabbitPositionInRoom = onCameraRooms(new Vector3(1.5f, 0, -1.5f));
	public static Vector3[] rabbitRotationInRoom = repeat(Vector3.zero, 11);
	public static string[] rabbitAnimationName = repeat("idle", 11);

	/// <summary>
	/// Seconds a creature stays in a room, by RoomType minus 1 (1 to 19) and night.
	/// </summary>
	public static float[,] clownStayTime = stayTime(24);
	public static float[,] girlStayTime = stayTime(30);
	public static float[,] monkeyStayTime = stayTime(36);
	public static float[,] rabbitStayTime = stayTime(20);

	public static RoomType[] noHeadManIndexOfRoom = new RoomType[] {
		RoomType.CLOTHE, RoomType.GALLERY_20, RoomType.TOPROOM, RoomType.SMALL_DINING, RoomType.GALLERY_18
	};
	public static Vector3[] noHeadManPositionInRoom = new Vector3[] {
		new Vector3(14, 0, 2), new Vector3(14, 0, -6), new Vector3(14, 0, -14), new Vector3(-6, 0, 2), new Vector3(-6, 0, 14)
	};
	public static Vector3[] noHeadManRotationInRoom = repeat(new Vector3(0, 270, 0), 5);

	public static string[] ignoreInputNames = new string[] { "Mask" };

	/// <summary>
	/// True for a GUI object made from an ignored asset, its copies ("Mask(Clone)") included.
	/// </summary>
	public static bool isIgnoreInput(string name)
	{
		for (int i = 0; i < ignoreInputNames.Length; i++)
		{
			if (name.StartsWith(ignoreInputNames[i]))
			{
				return true;
			}
		}
		return false;
	}

	static T[] repeat<T>(T value, int count)
	{
		T[] table = new T[count];
		for (int i = 0; i < count; i++)
		{
			table[i] = value;
		}
		return table;
	}

	static Vector3[] onCameraRooms(Vector3 offset)
	{
		Vector3[] table = new Vector3[hasCameraRooms.Length];
		for (int i = 0; i < table.Length; i++)
		{
			table[i] = positonInRoom[(int)hasCameraRooms[i] - 1] + offset;
		}
		return table;
	}

	/// <summary>
	/// Galleries are crossed faster, and every night is two seconds quicker than the one before.
	/// </summary>
	static float[,] stayTime(float firstNight)
	{
		float[,] table = new float[19, 7];
		for (int room = 0; room < 19; room++)
		{
			for (int day = 0; day < 7; day++)
			{
				table[room, day] = (room >= 16 ? firstNight / 2 : firstNight) - 2 * day;
			}
		}
		return table;
	}
}
