/*
 * Names three directions: left, forward and right, in that order.
 */
using UnityEngine;

public enum Location
{
	LEFT,
	FORWARD,
	RIGHT
}
