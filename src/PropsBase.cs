/*
 * A prop that is picked up and later placed. Clicking it while CLICKABLE hides it, adds it to the
 * inventory and sets its GameData flag. The inventory is updated at once if the props panel is
 * open, and after 0.3 s otherwise. work places a DOLL or BANANA at the camera's x and z in the
 * current room, or uses the CD on noHeadMan.
 */
using UnityEngine;

public class PropsBase : ClickableObject {

	public Property property ;  //道具
	public RoomType currentRoomType ;  //丢道具时的地图位置
	public    State   state ;
	

	public override void onClick (Vector3 clickPos)
	{
		// This check blocks a second pickup. The prop becomes UNUSED right after the click, and
		// work sets it to USED.
		if(state != State.CLICKABLE) return ;
		hide() ;
		if(UIPlaying.instance.isPropsShowing)
		{
			setPropVisible()  ;
		}else
		{
			UIPlaying.instance.showProps() ;
			// The delay gives the props panel time to open before the item appears.
			Invoke("setPropVisible" , 0.3f) ;
		}
		state = State.UNUSED ;
		switch(property)
		{
			case Property.DOLL:
				GameData.isGetDoll  = true ;
				break ;
			case Property.BANANA:
				GameData.isGetBanana = true ;
				break ;
			case Property.CD:
				GameData.isGetCD = true ;
				break ;
		}

	}



	public void setPropVisible(){
		// The property joins GameController.propertys only when its count rises from 0. For
		// example, a count of 0 adds it and becomes 1, while a count of 2 simply becomes 3.
		if(GameData.properyList[(int)property] <= 0)
		{
			GameController.propertys.Add(property) ;
		}
		GameData.properyList[(int)property] ++ ;
		UIPlaying.instance.updateProp()   ;
		if(Global.isLog) Debug.Log("Get " + property) ;	
	}

	
	public void work()
	{
		switch(property)
		{
			case Property.DOLL:
				show() ;
				transform.position = new Vector3(Instance<MainCamera>.instance.transform.position.x , 0.23f ,Instance<MainCamera>.instance.transform.position.z) ;
				currentRoomType = Instance<MainCamera>.instance.currentRoomType ;
				state = State.USED;
				break ;
			case Property.BANANA:
				show() ;
				transform.position = new Vector3(Instance<MainCamera>.instance.transform.position.x , 0.02f ,Instance<MainCamera>.instance.transform.position.z) ;
				currentRoomType = Instance<MainCamera>.instance.currentRoomType ;
				state = State.USED;
				break ;
			case Property.CD:
				// A CD that is used is not shown or moved, and its state is not changed.
				Instance<MonsterController>.instance.noHeadMan.toMaze() ;
				break ;
		}
	}
}
