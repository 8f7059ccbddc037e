/*
 * Things the game can be paused for: diary, map, settings, shop.
 */
using UnityEngine;

public enum PauseType
{
	DIARY,
	MAP,
	SETTING,
	SHOP
}
