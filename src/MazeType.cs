/*
 * Maze piece kinds; they are cast to ObjectType, so their order must match.
 */
using UnityEngine;

public enum MazeType
{
	B,
	F,
	TIC
}
