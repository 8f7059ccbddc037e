/*
 * Holds the inspector-assigned widgets of the pause screen; UIPause gets this component from the
 * created UI object and reads every button, image, text and panel through it.
 */
using UnityEngine;

public class UIPauseGetter : MonoBehaviour
{
	public MyButton btnBack;
	
	public MyButton btnToMain;
	
	public MyButton btnDiaryNext;
	public MyButton btnDiaryPre;
	
	public MyButton btnDiaryOption;
	public MyButton btnMapOption;
	public MyButton btnSettingOption;
	
	public MyButton btnMusic;
	public MyButton btnSound;
	public MyButton btnMainmenu;
	public MyButton btnCredits;
	public MyButton btnNotification;
	public MyButton btnExitCredits;
	public MyButton btnBrightness;
	
	public MyButton btnShopOptions;
	public MyButton btnToIap;
	public MyButton btnToProps;
	/// <summary>
	/// UIPause reads seven entries of btnProps, six of btnIaps, five of imgAdfrees, and one imgMaps
	/// slot per GameData.mapList entry, filling empty map slots itself.
	/// </summary>
	public MyButton[] btnProps;
	public MyButton[] btnIaps;
	
	/// <summary>
	/// diaryAnimation is the page that moves during a turn; diaryFreeze is the still page shown
	/// underneath.
	/// </summary>
	public Diary diaryAnimation;
	public Diary diaryFreeze;
	
	public MyImage[] imgMaps;
	public MyImage[] imgAdfrees;
	
	public MyImage imgMusicCloseTag;
	public MyImage imgSoundCloseTag;
	public MyImage imgNotificationTag;
	public MyImage imgTicket;
	public MyImage imgX;
	
	public GameObject ojDiarys;
	public GameObject ojMaps;
	public GameObject ojSetting;
	public GameObject ojShop;
	public GameObject ojProps;
	public GameObject ojIap;
	public GameObject ojDiaryOption;
	public GameObject ojMapOption;
	public GameObject ojSettingOption;
	public GameObject ojShopOption;
	public GameObject ojCredits;
	public MyText textNoCollect;
	
	public MyText textTicketCount;
}
