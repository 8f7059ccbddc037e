/*
 * Factory object kinds; the first three line up with MazeType's values.
 */
using UnityEngine;

public enum ObjectType
{
	B,
	F,
	TIC
}
