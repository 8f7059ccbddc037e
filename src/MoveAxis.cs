/*
 * Two axes of movement on the floor plane: x and z.
 */
using UnityEngine;

public enum MoveAxis
{
	X_AXIS,
	Z_AXIS
}
