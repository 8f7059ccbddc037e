/*
 * The props, as indexes into GameStateController's ojPropList, in this order.
 */
using UnityEngine;

public enum Property
{
	KEY,
	DOLL,
	BANANA,
	PHONE,
	MASK,
	REMOTECONTROL,
	CD
}
