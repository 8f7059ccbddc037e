/*
 * Enumerates the kinds of visual response a button can have and its possible states.
 */
using UnityEngine;

public enum ButtonActivedType
{
	None,
	ChangeScale,
	ChangeColor,
	ChangeTexture,
	Animated
}

public enum ButtonState
{
	Normal,
	Pressed,
	Disable
}
