using UnityEngine;

public class UICreator
{
	/// <summary>
	/// Builds a copy of the view asset named prefabName under parent; null when there is no such asset.
	/// </summary>
	public GameObject createUI(Transform parent, string prefabName)
	{
		Object prefab = Resources.Load(prefabName, typeof(GameObject));
		if (prefab == null)
		{
			Debug.LogError("no ui prefab: " + prefabName);
			return null;
		}
		GameObject go = Object.Instantiate(prefab) as GameObject;
		go.transform.parent = parent;
		return go;
	}
}
