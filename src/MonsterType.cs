/*
 * The four roaming creatures; the no-head man is not among them.
 */
using UnityEngine;

public enum MonsterType
{
	CLOWN,
	GIRL,
	MONKEY,
	RABBIT
}
