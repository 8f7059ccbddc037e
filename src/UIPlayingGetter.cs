/*
 * Holds the prefab's widget references that UIPlaying reads. The three prop arrays are indexed by
 * (int)Property, and updateProp walks all of them up to btnProps.Length.
 */
using UnityEngine;

public class UIPlayingGetter : MonoBehaviour {

	public MyButton btnProps_Direction;

	public MyImage imgBlackScreen;
	public MyImage imgJoyStick;
	public MyImage imgTicket;
	public MyImage imgX;
	public MyImage imgBrightness;
	
	public MyButton[] btnProps;		// 7种道具
	public MyText[] textPropsCount;

	public MyImage[] imgPropsCountBg;

	public MyButton btnOptions;
	public MyButton btnShop;

	public MyButton btnBrightness;
	public MyButton btnBrightnessOK;
	
	public MyText textTime;
	public MyText textTicketCount;

	public GameObject ojPropsGroup;
	public GameObject ojPropBtns;
}
