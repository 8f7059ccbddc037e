/*
 * Kinds of collectible paper: diary, map or ticket.
 */
using UnityEngine;

public enum Type
{
	DIARY,
	MAP,
	TICKET
}
