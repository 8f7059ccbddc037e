/*
 * One prop number: the plier, fixed at seven.
 */
using UnityEngine;

public enum OJProp
{
	PLIER = 7
}
