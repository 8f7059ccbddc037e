/*
 * Pools GameObjects of one ObjectType. create takes the first idle object, or instantiates prefab
 * as a child when the pool is empty, and activates it. recycle deactivates an object and returns
 * it to the pool, and destroyAll destroys only the idle objects. On Awake the pool registers
 * itself with factoryCtrl if one is set.
 */
using UnityEngine;
using System.Collections.Generic ;

public class FactoryBase : MonoBehaviour {

	public FactoryController factoryCtrl ;
	public List<GameObject> usebleList ;
	public GameObject prefab ;

	public ObjectType objectType ;
	// Use this for initialization


	void Awake () {
		if(factoryCtrl != null)
		{
			factoryCtrl.registerFactory(this) ;
		}
	}

	public virtual GameObject  create()
	{
		GameObject oj ;
		if(usebleList.Count== 0)
		{
			// With an empty pool and no prefab, create returns null.
			if(prefab == null)  return null ;
			oj = Instantiate(prefab) as GameObject ;
			oj.transform.parent = transform ;
		}else
		{
			oj = usebleList[0] ;
			usebleList.RemoveAt(0) ;
		}
		oj.SetActiveRecursively(true) ;
		return oj ;
	}

	public virtual void recycle(GameObject oj)
	{
		oj.SetActiveRecursively(false) ;
		usebleList.Add(oj) ;
	}

	public virtual void  destroyAll()
	{
		for(int i = 0 ; i < usebleList.Count ; i ++)
		{
			Destroy(usebleList[i]) ;
		}
		usebleList.Clear() ;
	}
}
