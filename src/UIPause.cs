/*
 * Drives the pause screen, which has four tabs (diary, map, settings, shop) chosen by the static
 * pauseType. show() picks a starting diary page, rebuilds the active tab through refreshOptionView
 * and refreshButtonView, caches each panel's "diaryshow" animation state and pauses audio. hide()
 * turns music and sound back on from the saved flags. Update plays the current tab's intro
 * animation on real time, using timer fields that refreshOptionView resets, so each tab switch
 * replays it. onButtonClick routes every click on the screen: tab changes, diary paging, settings
 * toggles saved through GameData, and shop purchases.
 */
using UnityEngine;

public class UIPause : UIBase
{
	public UIPauseGetter uiGetter;
	
	/// <summary>
	/// Global access point; back() compares the switcher's current UI against it.
	/// </summary>
	public static UIPause instance;
	
	/// <summary>
	/// Static, so the selected tab and shop page survive hide and show and come back as they were
	/// when the screen reopens.
	/// </summary>
	public static PauseType pauseType;
	public static ShopType shopType;
	/// <summary>
	/// Index into GameData.diaryList of the shown page, kept across show calls; nextDiaryIndex and
	/// preDiaryIndex hold the nearest collected neighbours found by checkDirectionBtn, or -1 when
	/// none has been found since show.
	/// </summary>
	public int currentDiaryIndex = 0;
	public int nextDiaryIndex = -1;
	public int preDiaryIndex = -1;
	
	private AnimationState diaryAnimState;
	private AnimationState mapAnimState;
	private AnimationState settingAnimState;
	private AnimationState shopAnimState;
	
	/// <summary>
	/// Real-time timers for the tab intro animation, shared by all four tabs; refreshOptionView
	/// zeroes them, so a lastFrameTime of 0 marks the first frame after a reset.
	/// </summary>
	private float curTime = 0;
	private float deltaTime = 0;
	private float lastFrameTime = 0;
	private float progressTime = 0;
	
	public static Property[] propertyOrderInShop = new Property[] {
		Property.DOLL, Property.KEY, Property.BANANA,
		Property.PHONE, Property.MASK, Property.REMOTECONTROL,
		Property.CD
	};
	
	public void Awake()
	{
		// A later instance only logs a warning and returns, leaving the first registered instance
		// in place.
		if (instance != null && instance != this)
		{
			Debug.LogWarning (instance.name + " instance should be singleton!");
			return;
		}
		instance = this;
	}
	
	/// <summary>
	/// Clears the static reference when the registered instance is destroyed.
	/// </summary>
	public void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	protected override void internalCreateUI ()
	{
		// If the creator returns null, uiGetter keeps its previous value; the rest of the class
		// dereferences uiGetter without checks, so show needs it set.
		GameObject uiObject = creator.createUI(transform, prefabName);
		if (uiObject != null)
		{
			uiGetter = uiObject.GetComponent<UIPauseGetter>();
		}
	}

	protected override MonoBehaviour internalGetUIGetter ()
	{
		return uiGetter;
	}

	protected override void internalSetUIGetterNull ()
	{
		uiGetter = null;
	}

	public override void show ()
	{
		base.show();
		// Neighbour indices are cleared here and rebuilt by checkDirectionBtn inside
		// refreshOptionView when the diary tab is active.
		nextDiaryIndex = -1;
		preDiaryIndex = -1;
		// Moves off page 0 when it is not collected: with diaryList [false, false, true] the loop
		// stops at i = 2. If nothing is collected the index stays 0.
		if (currentDiaryIndex == 0 && !GameData.diaryList[0])
		{
			for (int i = 0; i < GameData.diaryList.GetLength(0); i++)
			{
				if (GameData.diaryList[i])
				{
					currentDiaryIndex = i;
					break;
				}
			}
		}
		refreshOptionView();
		refreshButtonView();
		
		// 显示帮助
		if (Application.loadedLevel == 2)
		{
			Instance<TutorialController> .instance.init();
		}
		
		// All four panels use a clip named "diaryshow"; until the first show these states are null
		// and Update skips sampling.
		diaryAnimState = uiGetter.ojDiarys.animation["diaryshow"];
		mapAnimState = uiGetter.ojMaps.animation["diaryshow"];
		settingAnimState = uiGetter.ojSetting.animation["diaryshow"];
		shopAnimState = uiGetter.ojShop.animation["diaryshow"];
		
		Platform.showFeatureView();
		
		// Audio stays paused while the screen is open; hide turns music and sound back on only
		// where their saved flags allow.
		Instance<AudioController> .instance.pause();
	}
	
	public override void hide ()
	{
		base.hide();
		
		Platform.closeFeatureView();
		
		if (GameData.isMusicOn)
		{
			Instance<AudioController> .instance.turnOnMusic();
		}
		if (GameData.isSoundOn)
		{
			Instance<AudioController> .instance.turnOnSound();
		}
	}
	
	private void Update()
	{
		// The four branches differ only in which state and panel they drive. Time comes from
		// realtimeSinceStartup, which Time.timeScale does not affect. The first frame after a
		// reset only records lastFrameTime, leaving deltaTime 0; later frames add the real gap.
		// With a 0.5 s clip at 30 fps progress grows by about 0.033 per frame, normalizedTime runs
		// 0.067, 0.133 and so on, and sampling stops once progressTime reaches 0.5.
		if (pauseType == PauseType.DIARY)
		{
			if (diaryAnimState != null)
			{
				if (progressTime < diaryAnimState.length)
				{
					curTime = Time.realtimeSinceStartup;
					if (lastFrameTime != 0)
					{
						deltaTime = curTime - lastFrameTime;
					}
					lastFrameTime = curTime;
					
					progressTime += deltaTime;
					diaryAnimState.normalizedTime = progressTime / diaryAnimState.length;
					// Sample applies the normalizedTime just set to the panel at once.
					uiGetter.ojDiarys.animation.Sample();
				}
			}
		}
		else if (pauseType == PauseType.MAP)
		{
			if (mapAnimState != null)
			{
				if (progressTime < mapAnimState.length)
				{
					curTime = Time.realtimeSinceStartup;
					if (lastFrameTime != 0)
					{
						deltaTime = curTime - lastFrameTime;
					}
					lastFrameTime = curTime;
					
					progressTime += deltaTime;
					mapAnimState.normalizedTime = progressTime / mapAnimState.length;
					uiGetter.ojMaps.animation.Sample();
				}
			}
		}
		else if (pauseType == PauseType.SETTING)
		{
			if (settingAnimState != null)
			{
				if (progressTime < settingAnimState.length)
				{
					curTime = Time.realtimeSinceStartup;
					if (lastFrameTime != 0)
					{
						deltaTime = curTime - lastFrameTime;
					}
					lastFrameTime = curTime;
					
					progressTime += deltaTime;
					settingAnimState.normalizedTime = progressTime / settingAnimState.length;
					uiGetter.ojSetting.animation.Sample();
				}
			}
		}
		else if (pauseType == PauseType.SHOP)
		{
			if (shopAnimState != null)
			{
				if (progressTime < shopAnimState.length)
				{
					curTime = Time.realtimeSinceStartup;
					if (lastFrameTime != 0)
					{
						deltaTime = curTime - lastFrameTime;
					}
					lastFrameTime = curTime;
					
					progressTime += deltaTime;
					shopAnimState.normalizedTime = progressTime / shopAnimState.length;
					uiGetter.ojShop.animation.Sample();
				}
			}
		}
	}
	
	/// <summary>
	/// Turns forward: the moving diary shows the current page, starts at the front and plays
	/// forward, while the still diary underneath switches to the next collected page.
	/// currentDiaryIndex changes only when nextDiaryIndex is set, and checkDirectionBtn then
	/// recomputes both neighbours.
	/// </summary>
	public void showNextDiary()
	{
		uiGetter.diaryAnimation.setText(currentDiaryIndex);
		uiGetter.diaryAnimation.isChangeZPos = false;
		uiGetter.diaryAnimation.setAtFront();
		uiGetter.diaryAnimation.playAnimation();
		if (nextDiaryIndex != -1)
		{
			currentDiaryIndex = nextDiaryIndex;
		}
		
		uiGetter.diaryFreeze.setText(currentDiaryIndex);
		checkDirectionBtn();
		Instance<AudioController>.instance.play(AudioType.SWITCH_DIARY);
	}
	
	/// <summary>
	/// Turns back, mirroring showNextDiary: the still diary keeps the current page, while the
	/// moving diary shows the previous page from the inside position and plays in reverse, so that
	/// page settles on top.
	/// </summary>
	public void showPreDiary()
	{
		uiGetter.diaryFreeze.setText(currentDiaryIndex);
		if (preDiaryIndex != -1)
		{
			currentDiaryIndex = preDiaryIndex;
		}
		uiGetter.diaryAnimation.setText(currentDiaryIndex);
		uiGetter.diaryAnimation.isChangeZPos = false;
		uiGetter.diaryAnimation.setAtInside();
		uiGetter.diaryAnimation.playAnimation_reverse();
		checkDirectionBtn();
		Instance<AudioController>.instance.play(AudioType.SWITCH_DIARY);
	}
	
	/// <summary>
	/// Finds the nearest collected page on each side of currentDiaryIndex; pre-increment and
	/// pre-decrement mean the current page itself is never tested. Example: diaryList [true, false,
	/// true, true] with current 0 scans 1, then 2, and sets nextDiaryIndex to 2, while the backward
	/// loop never runs and the back button hides. When a side has no page, its button hides and its
	/// index keeps its old value.
	/// </summary>
	private void checkDirectionBtn()
	{
		int index = currentDiaryIndex;
		bool isShow = false;
		while (index < GameData.diaryList.GetLength(0) - 1)
		{
			if (GameData.diaryList[++ index])
			{
				uiGetter.btnDiaryNext.show();
				isShow = true;
				nextDiaryIndex = index;
				break;
			}
		}
		if (!isShow)
		{
			uiGetter.btnDiaryNext.hide();
		}
		
		isShow = false;
		index = currentDiaryIndex;
		while (index > 0)
		{
			if (GameData.diaryList[-- index])
			{
				uiGetter.btnDiaryPre.show();
				preDiaryIndex = index;
				isShow = true;
				break;
			}
		}
		if (!isShow)
		{
			uiGetter.btnDiaryPre.hide();
		}
	}
	
	/// <summary>
	/// onButtonClick uses this to ignore paging clicks while a page turn is still playing.
	/// </summary>
	public bool isDiaryAnimationing()
	{
		return uiGetter.diaryAnimation.animation.isPlaying;
	}
	
	/// <summary>
	/// Counts the true entries of diaryList; 0 means nothing is collected, and the diary tab then
	/// shows its empty text.
	/// </summary>
	public int getDiaryCount ()
	{
		int diaryCount = 0;
		for (int i = 0; i < GameData.diaryList.GetLength(0); i++)
		{
			if (GameData.diaryList[i])
			{
				diaryCount ++;
			}
		}
		return diaryCount;
	}
	
	private void refreshButtonView()
	{
		// Sets the world x of the selected tab's option object to 0 and the other three to 0.05,
		// leaving y and z unchanged.
		switch (pauseType)
		{
		case PauseType.DIARY:
			uiGetter.ojDiaryOption.transform.position = MathHelper.setX(uiGetter.ojDiaryOption.transform.position, 0);
			uiGetter.ojMapOption.transform.position = MathHelper.setX(uiGetter.ojMapOption.transform.position, 0.05f);
			uiGetter.ojSettingOption.transform.position = MathHelper.setX(uiGetter.ojSettingOption.transform.position, 0.05f);
			uiGetter.ojShopOption.transform.position = MathHelper.setX(uiGetter.ojShopOption.transform.position, 0.05f);
				break;
		case PauseType.MAP:
			uiGetter.ojDiaryOption.transform.position = MathHelper.setX(uiGetter.ojDiaryOption.transform.position, 0.05f);
			uiGetter.ojMapOption.transform.position = MathHelper.setX(uiGetter.ojMapOption.transform.position, 0);
			uiGetter.ojSettingOption.transform.position = MathHelper.setX(uiGetter.ojSettingOption.transform.position, 0.05f);
			uiGetter.ojShopOption.transform.position = MathHelper.setX(uiGetter.ojShopOption.transform.position, 0.05f);
				break;
		case PauseType.SETTING:
			uiGetter.ojDiaryOption.transform.position = MathHelper.setX(uiGetter.ojDiaryOption.transform.position, 0.05f);
			uiGetter.ojMapOption.transform.position = MathHelper.setX(uiGetter.ojMapOption.transform.position, 0.05f);
			uiGetter.ojSettingOption.transform.position = MathHelper.setX(uiGetter.ojSettingOption.transform.position, 0);
			uiGetter.ojShopOption.transform.position = MathHelper.setX(uiGetter.ojShopOption.transform.position, 0.05f);
				break;
		case PauseType.SHOP:
			uiGetter.ojDiaryOption.transform.position = MathHelper.setX(uiGetter.ojDiaryOption.transform.position, 0.05f);
			uiGetter.ojMapOption.transform.position = MathHelper.setX(uiGetter.ojMapOption.transform.position, 0.05f);
			uiGetter.ojSettingOption.transform.position = MathHelper.setX(uiGetter.ojSettingOption.transform.position, 0.05f);
			uiGetter.ojShopOption.transform.position = MathHelper.setX(uiGetter.ojShopOption.transform.position, 0);
				break;
		}
	}
	
	public void refreshOptionView()
	{
		// Zeroing the timers restarts the intro animation in Update for whichever tab is shown
		// next.
		curTime = 0;
		deltaTime = 0;
		lastFrameTime = 0;
		progressTime = 0;
		
		// The ticket counter is hidden for every tab and shown again only by the shop branch.
		hideTicketCount();
		
		switch (pauseType)
		{
		case PauseType.DIARY:
			uiGetter.ojMaps.SetActiveRecursively(false);
			uiGetter.ojSetting.SetActiveRecursively(false);
			uiGetter.ojShop.SetActiveRecursively(false);
			
			// With no collected diary, the still page gets index -1 and the empty text shows
			// instead of the diary panel.
			if (getDiaryCount() != 0)
			{
				uiGetter.diaryFreeze.setText(currentDiaryIndex);
				uiGetter.ojDiarys.SetActiveRecursively(true);
				uiGetter.textNoCollect.hide();
			}
			else
			{
				uiGetter.diaryFreeze.setText(-1);
				uiGetter.textNoCollect.show();
				uiGetter.ojDiarys.SetActiveRecursively(false);
			}
			
			// Resets the moving diary to the origin with index -1 at the inside position;
			// showNextDiary and showPreDiary set its text and position again before playing.
			uiGetter.diaryAnimation.transform.parent.position = Vector3.zero;
			uiGetter.diaryAnimation.transform.position = Vector3.zero;
			uiGetter.diaryAnimation.setText(-1);
			uiGetter.diaryAnimation.isChangeZPos = false;
			uiGetter.diaryAnimation.setAtInside();
			checkDirectionBtn();
				break;
		case PauseType.MAP:
			uiGetter.ojDiarys.SetActiveRecursively(false);
			uiGetter.ojSetting.SetActiveRecursively(false);
			uiGetter.ojMaps.SetActiveRecursively(true);
			uiGetter.ojShop.SetActiveRecursively(false);
			
			uiGetter.btnDiaryPre.hide();
			uiGetter.btnDiaryNext.hide();
			// The empty text starts visible and is hidden as soon as one collected map is found.
			uiGetter.textNoCollect.show();
			
			for (int i = 0; i < GameData.mapList.GetLength(0); i ++)
			{
				if (GameData.mapList[i])
				{
					// Map images are loaded from Resources on first need, named by one-based index
					// (index 0 loads "imgMap1"), parented under the map panel and given btnBack's
					// z; later opens reuse the cached entry in imgMaps.
					if (uiGetter.imgMaps[i] == null)
					{
						Object obj = Resources.Load("imgMap" + (i + 1), typeof(MyImage));
				        uiGetter.imgMaps[i] = Instantiate (obj) as MyImage;
						uiGetter.imgMaps[i].transform.parent = uiGetter.ojMaps.transform;
						uiGetter.imgMaps[i].transform.position = MathHelper.setZ(uiGetter.imgMaps[i].transform.position, uiGetter.btnBack.transform.position.z);
					}
					uiGetter.imgMaps[i].show();
					uiGetter.textNoCollect.hide();
				}
			}
				break;
		case PauseType.SETTING:
			uiGetter.ojMaps.SetActiveRecursively(false);
			uiGetter.ojDiarys.SetActiveRecursively(false);
			uiGetter.ojSetting.SetActiveRecursively(true);
			uiGetter.ojShop.SetActiveRecursively(false);
			uiGetter.ojCredits.SetActiveRecursively(false);
			
			uiGetter.btnDiaryPre.hide();
			uiGetter.btnDiaryNext.hide();
			uiGetter.textNoCollect.hide();
			
			// The brightness button appears only in loaded level 2, matching the level check in
			// onButtonClick.
			if (Application.loadedLevel != 2)
			{
				uiGetter.btnBrightness.hide();
			}
			
			// Each close tag marks an option that is switched off, so it shows when its flag is
			// false.
			if (GameData.isMusicOn)
			{
				uiGetter.imgMusicCloseTag.hide();
			}
			else
			{
				uiGetter.imgMusicCloseTag.show();
			}
					
			if (GameData.isSoundOn)
			{
				uiGetter.imgSoundCloseTag.hide();
			}
			else
			{
				uiGetter.imgSoundCloseTag.show();
			}
			
			if (GameData.isNotification)
			{
				uiGetter.imgNotificationTag.hide();
			}
			else
			{
				uiGetter.imgNotificationTag.show();
			}
				break;
		case PauseType.SHOP:
			uiGetter.ojMaps.SetActiveRecursively(false);
			uiGetter.ojDiarys.SetActiveRecursively(false);
			uiGetter.ojSetting.SetActiveRecursively(false);
			// The shop panel is activated only while it is inactive, so an open shop's children
			// keep their current active states.
			if (!uiGetter.ojShop.active)
			{
				uiGetter.ojShop.SetActiveRecursively(true);
			}
			
			uiGetter.btnDiaryPre.hide();
			uiGetter.btnDiaryNext.hide();
			uiGetter.textNoCollect.hide();
			
			showTicketCount();
			
			// Activates the page matching shopType; the current page's tab button is set through
			// setNormal and the other through setActived(false).
			if (shopType == ShopType.IAP)
			{
				uiGetter.btnToProps.setActived(false);
				uiGetter.btnToIap.setNormal();
				
				uiGetter.ojProps.SetActiveRecursively(false);
				uiGetter.ojIap.SetActiveRecursively(true);
				
				// With ad-free on, the first five entries of imgAdfrees are hidden.
				if (GameController.isAdFree)
				{
					for (int i = 0; i < 5; i ++)
					{
						uiGetter.imgAdfrees[i].hide();
					}
				}
			}
			else
			{
				uiGetter.btnToProps.setNormal();
				uiGetter.btnToIap.setActived(false);
				
				uiGetter.ojProps.SetActiveRecursively(true);
				uiGetter.ojIap.SetActiveRecursively(false);
				
				// Re-enables input on the seven prop buttons, the same count the click handler
				// checks.
				for (int i = 0; i < 7; i ++)
				{
					uiGetter.btnProps[i].isIgnoreInput = false;
					uiGetter.btnProps[i].setNormal ();
				}
			}
				break;
		}
	}
	
	public void back()
	{
		// In level 2, leaving while this screen is current first returns the state machine to the
		// playing state; then the switcher goes back to the previous UI.
		if (Application.loadedLevel == 2 && Instance<UISwitcher>.instance.getCurrentUI (true) == UIPause.instance)
		{
			Instance<GameStateController>.instance.stateMachine.changeState (GameStatePlaying.getInstance ());
		}
		
		Instance<UISwitcher>.instance.backToLastUI();
	}
	
	public void clickToMainScene()
	{
		// Outside level 0 this closes the feature view, resumes the game, flags the day chooser
		// for the menu, loads the menu scene and reports the current day; in level 0 it only goes
		// back.
		if (Application.loadedLevel != 0)
		{
			Platform.closeFeatureView();
			
			Instance<GameStateController>.instance.resumeGame ();
			Platform.willShowChooseDay = true;
			GameController.loadMenuScene();
			
			Platform.flurryEventDaysExit(TimeController.currentDay);
		}
		else
		{
			Instance<UISwitcher>.instance.backToLastUI();
		}
	}
	
	public override void onButtonClick (MyButton bt)
	{
		base.onButtonClick (bt);
		
		if (bt == uiGetter.btnBack)
		{
			back();
		}
		else if (bt == uiGetter.btnToMain)
		{
			// In level 2 the main-menu button opens the buy-prop dialog with index 7 and true,
			// instead of leaving at once as in other levels.
			if (Application.loadedLevel == 2)
			{
				Instance<UISwitcher> .instance.changeUI(UIBuyPropDialog .instance);
				UIBuyPropDialog .instance.setText(7, true);
			}
			else
			{
				clickToMainScene();
			}
		}
		else if (bt == uiGetter.btnDiaryOption)
		{
			// Clicking the tab that is already selected returns early, so its view and intro
			// animation are not reset; the same holds for the other three tabs.
			if (pauseType == PauseType.DIARY)
			{
				return;
			}
			pauseType = PauseType.DIARY;
			refreshButtonView();
			refreshOptionView();
		}
		else if (bt == uiGetter.btnMapOption)
		{
			if (pauseType == PauseType.MAP)
			{
				return;
			}
			pauseType = PauseType.MAP;
			refreshButtonView();
			refreshOptionView();
		}
		else if (bt == uiGetter.btnSettingOption)
		{
			if (pauseType == PauseType.SETTING)
			{
				return;
			}
			pauseType = PauseType.SETTING;
			refreshButtonView();
			refreshOptionView();
		}
		else if (bt == uiGetter.btnShopOptions)
		{
			if (pauseType == PauseType.SHOP)
			{
				return;
			}
			pauseType = PauseType.SHOP;
			refreshButtonView();
			refreshOptionView();
		}
		else
		{
			// Any other button is handled only by the active tab.
			switch (pauseType)
			{
			case PauseType.DIARY:
				if (bt == uiGetter.btnDiaryNext)
				{
					// Paging is ignored while a turn is playing, so the index and the two diaries
					// change together.
					if (!isDiaryAnimationing())
					{
						showNextDiary();
					}
				}
				else if (bt == uiGetter.btnDiaryPre)
				{
					if (!isDiaryAnimationing())
					{
						showPreDiary();
					}
				}
					break;
			case PauseType.SETTING:
				// While credits are open, every button except btnExitCredits is ignored, and the
				// return skips the save below.
				if (uiGetter.ojCredits.active)
				{
					if (bt == uiGetter.btnExitCredits)
					{
						uiGetter.ojCredits.SetActiveRecursively(false);
					}
					return;
				}
				
				if (bt == uiGetter.btnMainmenu)
				{
					clickToMainScene();
				}
				else if (bt == uiGetter.btnMusic)
				{
					GameData.isMusicOn = !GameData.isMusicOn;
					if (GameData.isMusicOn)
					{
						uiGetter.imgMusicCloseTag.hide();
					}
					else
					{
						uiGetter.imgMusicCloseTag.show();
					}
				}
				else if (bt == uiGetter.btnSound)
				{
					GameData.isSoundOn = !GameData.isSoundOn;
					if (GameData.isSoundOn)
					{
						uiGetter.imgSoundCloseTag.hide();
					}
					else
					{
						uiGetter.imgSoundCloseTag.show();
					}
				}
				else if (bt == uiGetter.btnNotification)
				{
					GameData.isNotification = !GameData.isNotification;
					if (GameData.isNotification)
					{
						uiGetter.imgNotificationTag.hide();
					}
					else
					{
						uiGetter.imgNotificationTag.show();
					}
				}
				else if (bt == uiGetter.btnCredits)
				{
					uiGetter.ojCredits.SetActiveRecursively(true);
				}
				else if (bt == uiGetter.btnBrightness && Application.loadedLevel == 2)
				{
					// The flag is set before back() shows the playing screen, which reads it.
					UIPlaying.instance.willShowBrightness = true;
					back();
				}
				// Runs after every click that reaches this tab's handling with credits closed,
				// including clicks that changed nothing.
				GameData.saveAllData();
				break;
			case PauseType.SHOP:
				if (bt == uiGetter.btnToProps)
				{
					if (shopType == ShopType.PROPS)
					{
						return;
					}
					shopType = ShopType.PROPS;
					uiGetter.btnToProps.setNormal();
					uiGetter.btnToIap.setActived(false);
					
					uiGetter.ojProps.SetActiveRecursively(true);
					uiGetter.ojIap.SetActiveRecursively(false);
				}
				else if (bt == uiGetter.btnToIap)
				{
					if (shopType == ShopType.IAP)
					{
						return;
					}
					
					shopType = ShopType.IAP;
					uiGetter.btnToProps.setActived(false);
					uiGetter.btnToIap.setNormal();
					
					uiGetter.ojProps.SetActiveRecursively(false);
					uiGetter.ojIap.SetActiveRecursively(true);
					
					if (GameController.isAdFree)
					{
						for (int i = 0; i < 5; i ++)
						{
							uiGetter.imgAdfrees[i].hide();
						}
					}
				}
				else
				{
					// Each prop index 0 to 6 opens the buy dialog with that index and false; the
					// six IAP buttons, checked only for i below 6, pass their index to
					// Platform.callBilling.
					for (int i = 0; i < 7; i ++)
					{
						if (bt == uiGetter.btnProps[i])
						{
							Instance<UISwitcher> .instance.changeUI(UIBuyPropDialog .instance);
							UIBuyPropDialog .instance.setText(i, false);
						}
						else if (i < 6)
						{
							if (bt == uiGetter.btnIaps[i])
							{
								Platform.callBilling(i);
							}
						}
					}
				}
				break;
			}
		}
	}
	
	public void showTicketCount ()
	{
		uiGetter.imgTicket.gameObject.SetActiveRecursively(true);
		uiGetter.imgX.gameObject.SetActiveRecursively(true);
		
		// The count is read from Platform each time the shop is shown.
		uiGetter.textTicketCount.text = Platform.getTicketCount().ToString();
		uiGetter.textTicketCount.gameObject.SetActiveRecursively(true);
	}

	public void hideTicketCount ()
	{
		uiGetter.imgTicket.gameObject.SetActiveRecursively(false);
		uiGetter.imgX.gameObject.SetActiveRecursively(false);
		uiGetter.textTicketCount.gameObject.SetActiveRecursively(false);
	}
}
