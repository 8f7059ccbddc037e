/*
 * Handles a click on a collectible paper. It plays the paper sound, hides the paper, records the
 * find in GameData and saves. Diary and map papers then open the pause screen in the matching
 * mode, while a ticket paper raises the ticket count and shows it on the play screen for a short
 * time.
 */
using UnityEngine;

public class Paper : ClickableObject {

	public Type type;
	public int diaryIndex;  

	public override void onClick (Vector3 clickPos)
	{
		Instance<AudioController>.instance.play(AudioType.CLICK_PAPER) ;
		gameObject.SetActiveRecursively(false);
		switch(type)
		{
			case Type.DIARY:
				// diaryIndex counts from 1. For example, diaryIndex 3 sets diaryList[2] and opens
				// diary page 2.
				GameData.diaryList[diaryIndex -1] = true ;
				GameData.saveAllData();
	           	UIPause.instance.currentDiaryIndex = diaryIndex - 1 ;
				UIPause.pauseType = PauseType.DIARY ;
				// The game state changes to pause before the UI switches to UIPause.
				Instance<GameStateController>.instance.stateMachine.changeState(GameStatePause.getInstance()) ;
				Instance<UISwitcher>.instance.changeUI(UIPause.instance) ;
				Platform.flurryEventCollectDiary(diaryIndex); 
				break ;
			case Type.MAP:
				// Maps are stored by day, so day 1 sets mapList[0]. The paper's diaryIndex is not
				// used here.
				GameData.mapList[TimeController.currentDay - 1 ] = true ;
				GameData.saveAllData();
				UIPause.pauseType = PauseType.MAP;
				Instance<GameStateController>.instance.stateMachine.changeState(GameStatePause.getInstance()) ;
				Instance<UISwitcher>.instance.changeUI(UIPause.instance) ;
				if(TimeController.currentDay ==  7)
				{
					Instance<TutorialController>.instance.refeshDaySevenTips()  ;
				}else if(TimeController.currentDay == 3)
				{
					//最开始的时候楼梯间的门在第三晚才可以进入
					Instance<GameStateController>.instance.getDoor(18).isFreeze = false ;
				}
				Platform.flurryEventCollectMap(TimeController.currentDay); 
				break ;
			case Type.TICKET:
				GameData.ticketList[diaryIndex - 1 ] = true ;
				GameData.saveAllData();
				Platform.addTicketCount(1);
				UIPlaying.instance.showTicketCount()  ;
				// hideTickket is called by name after 2 seconds. If that method is renamed, the
				// call fails without any compile error.
				Invoke("hideTickket" , 2) ;
				Platform.flurryEventCollectTicket(diaryIndex); 
				break ;
		}
	}

	void hideTickket()
	{
		UIPlaying.instance.hideTicketCount()  ;
	}
		
}
