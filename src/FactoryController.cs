/*
 * Keeps one FactoryBase per ObjectType, stored at the enum's integer value. The slots are filled
 * as each FactoryBase runs Awake. create, recycle and destroyAllType forward to the factory in the
 * matching slot.
 */
using UnityEngine;

public class FactoryController :Instance<FactoryController>{

	public  FactoryBase[] factorys = new FactoryBase[1] ;

	public void registerFactory(FactoryBase factory)
	{
		// The first factory registered for a type wins. A second one is logged as an error and
		// ignored.
		if(factorys[(int)factory.objectType] != null)
		{
			Debug.LogError("register factory repeat:" + factory.objectType) ;
			return ;
		}
		factorys[(int)factory.objectType] = factory ;
	}

	public GameObject create(ObjectType type)
	{
		FactoryBase factory = factorys[(int)type] ;
		if(factory!= null)
		{
			return factory.create() ;
		}
		Debug.LogError("no " + type + " factory") ;
		return null ;
	}

	public void recycle(ObjectType type , GameObject oj)
	{
		if(factorys[(int)type] != null)
		{
			factorys[(int)type].recycle(oj) ;
		}else
		{
			// An object recycled with no factory for its type is only logged, so it stays active
			// and is not pooled.
			Debug.LogError("no " + type + " factory") ;
		}
	}

	public void destroyAllType(ObjectType type)
	{
		FactoryBase factory = factorys[(int)type] ;
		if(factory != null)
		{
			factory.destroyAll() ;
		}
	}
 }
