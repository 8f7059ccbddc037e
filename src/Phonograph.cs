/*
 * Clicking uses a CD only when UIPlaying allows the CD prop and at least one CD is held. It also
 * triggers the CDUSED tutorial.
 */
using UnityEngine;

public class Phonograph : ClickableObject {

	public override void onClick (Vector3 clickPos)
	{
		if(UIPlaying.instance.checkIsCanUseProp(Property.CD) && GameData.properyList[(int)Property.CD] > 0)
		{
			UIPlaying.instance.onCDWork()  ;
			Instance<TutorialController>.instance.getTutorial(TutorialType.CDUSED) ;
			Instance<TutorialController>.instance.hideTutorial(3) ;
		}
	}

}
