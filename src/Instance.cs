using UnityEngine;

/// <summary>
/// Scene singleton: the live component of type T. A subclass with its own Awake calls base.Awake()
/// first.
/// </summary>
public class Instance<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T instance;

	protected void Awake()
	{
		instance = this as T;
	}
}
