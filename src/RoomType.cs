/*
 * Room numbers; Global.positonInRoom is indexed by a value minus one.
 */
using UnityEngine;

public enum RoomType
{
	MONITOR = 1,
	DINING = 2,
	SMALL_DINING = 3,
	BEDROOM_1 = 4,
	CLOTHE = 5,
	ELECTRIC = 6,
	TOPROOM = 7,
	GALLERY_17 = 17,
	GALLERY_18 = 18,
	GALLERY_19 = 19,
	GALLERY_20 = 20,
	MAZE = 21,
	ENDING = 22
}
