/*
 * Prop states; the girl and the monkey react only to USED props.
 */
using UnityEngine;

public enum State
{
	CLICKABLE,
	UNUSED,
	USED
}
