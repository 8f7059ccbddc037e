/*
 * Three quality tiers, declared in order from LOW to HIGH.
 */
using UnityEngine;

public enum QualityLevel
{
	LOW,
	MIDDLE,
	HIGH
}
