/*
 * The two kinds of shop the game knows, props first.
 */
using UnityEngine;

public enum ShopType
{
	PROPS,
	IAP
}
