/*
 * Drives the in-game overlay: a clock, a slide-out bar of prop buttons with remaining counts, shop
 * and options buttons, a brightness slider and a full-screen flash image. onButtonClick routes
 * clicks. For a prop it checks checkIsCanUseProp, applies the effect through the camera,
 * game-state or tutorial controllers, and consumes it with reduceOnePorp. show, showProps and
 * reduceOnePorp call updateProp, which rebuilds the visible buttons from GameController.propertys
 * and lays them out with checkPropsPos. The static isUsedProp flags and the GameData counts are
 * state shared by these calls.
 */
using UnityEngine;

public class UIPlaying : UIBase {

	public UIPlayingGetter uiGetter;

	/// <summary>
	/// Set by the first Awake and cleared by that same object's OnDestroy; other classes reach this
	/// screen through it.
	/// </summary>
	public static UIPlaying instance;

	/// <summary>
	/// Clip names looked up on the props group and black-screen animations; they must match clips
	/// on those objects.
	/// </summary>
	public static string animaitonName_Props = "props";
	public static string animationName_BlackScreen = "blackscreen";

	/// <summary>
	/// True while the props bar is expanded or expanding; showProps and hideProps toggle it and
	/// show resets it.
	/// </summary>
	public bool isPropsShowing;
	public bool isTipsShowing;

	/// <summary>
	/// One-shot flag read by show: when true the brightness panel is shown and the flag is cleared.
	/// </summary>
	public bool willShowBrightness;

	/// <summary>
	/// Indexed by (int)Property; once reduceOnePorp sets an entry, checkIsCanUseProp refuses that
	/// prop. Being static, it outlives this component.
	/// </summary>
	public static bool[] isUsedProp = new bool[7];

	/// <summary>
	/// Reused buffer for the clock text, emptied at the start of each updateTime.
	/// </summary>
	private System.Text.StringBuilder strTime = new System.Text.StringBuilder();

	// 计数的偏移值，让它右上角对位到道具方块的左下角
	private float xOffestCount = 0.19f;
	private float yOffestCount = 0.04f;
	private float yOffestImg;
	private float xOffestImg = 0.14f; // 剩余道具个数底图相对道具方块的偏移

	public void Awake()
	{
		// A second copy only logs and keeps the first as instance.
		if(instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
			return;
		}

		instance = this;
	}

	/// <summary>
	/// Clears the static reference only if it points here, so destroying a rejected duplicate
	/// leaves the live instance registered.
	/// </summary>
	public void OnDestroy()
	{
		if(instance == this)
		{
			instance = null;
		}
	}

	/// <summary>
	/// Instantiates the prefab under this transform and caches its getter; if creation returns
	/// null, uiGetter is left unchanged.
	/// </summary>
	protected override void internalCreateUI()
	{
		GameObject go = creator.createUI(transform, prefabName);
		if(go != null)
		{
			uiGetter = go.GetComponent<UIPlayingGetter>();
		}	
	}
	
	protected override MonoBehaviour internalGetUIGetter()
	{
		return uiGetter;
	}

	/// <summary>
	/// Dispatches by comparing the clicked button with references in uiGetter. A prop button acts
	/// only after checkIsCanUseProp passes, and some props are consumed only when their effect
	/// actually fires.
	/// </summary>
	public override void onButtonClick(MyButton bt)
	{	
		base.onButtonClick(bt);
		
		// After the base handler runs, every click here is ignored while the camera's
		// isMoveComputer flag is set.
		if(Instance<MainCamera>.instance.isMoveComputer)
			return;

		if(bt == uiGetter.btnOptions) // 暂停菜单
		{
			UIPause.pauseType = PauseType.DIARY;
			// For both the options and shop buttons the game state switches to pause before the UI
			// changes.
			Instance<GameStateController>.instance.stateMachine.changeState(GameStatePause.getInstance());
			Instance<UISwitcher>.instance.changeUI(UIPause.instance);
		}
		else if(bt == uiGetter.btnShop) // 商店菜单
		{
			UIPause.pauseType = PauseType.SHOP;
			UIPause.shopType = ShopType.PROPS;
			Instance<GameStateController>.instance.stateMachine.changeState(GameStatePause.getInstance());
			Instance<UISwitcher>.instance.changeUI(UIPause.instance);
		}
		else if(bt == uiGetter.btnBrightnessOK)
		{
			Instance<TutorialController>.instance.refeshDayOneTips();
			hideBrightness();
		}
		else if(bt == uiGetter.btnProps[(int)Property.KEY]) // 密码道具
		{
			if(!checkIsCanUseProp(Property.KEY))
				return;

			// The key prop acts on door 14 only when the camera is within the door's
			// clickableDistance; squared lengths are compared, so no square root is taken.
			Door door = Instance<GameStateController>.instance.getDoor(14);
			if(door != null)
			{
				if(Vector3.SqrMagnitude(Instance<MainCamera>.instance.transform.position - door.transform.position) < door.clickableDistance * door.clickableDistance)
				{
					door.open();
					door.isFreeze = false;

					reduceOnePorp(Property.KEY);
					// Using the key doubles batteryNum_Computer and clamps it to 0..99, e.g. 60
					// becomes 120 and is clamped to 99.
					Instance<TimeController>.instance.batteryNum_Computer *= 2;
					Instance<TimeController>.instance.batteryNum_Computer = Mathf.Clamp(Instance<TimeController>.instance.batteryNum_Computer, 0, 99);
				}
				else
				{
					// When the camera is too far away, a notice tutorial is shown and the key is
					// not consumed.
					Instance<TutorialController>.instance.getTutorial(TutorialType.KEYNOTICE);
					Instance<TutorialController>.instance.hideTutorial(3);
				}
			}
		}
		else if(bt == uiGetter.btnProps[(int)Property.DOLL]) // 玩偶道具
		{
			if(!checkIsCanUseProp(Property.DOLL))
				return;

			reduceOnePorp(Property.DOLL);
			// The doll is consumed first, then the scene object at the same Property index in
			// ojPropList runs work(); the banana branch does the same.
			Instance<GameStateController>.instance.ojPropList[(int)Property.DOLL].work();
		}
		else if(bt == uiGetter.btnProps[(int)Property.BANANA]) // 香蕉道具
		{
			if(!checkIsCanUseProp(Property.BANANA))
				return;

			reduceOnePorp(Property.BANANA);
			Instance<GameStateController>.instance.ojPropList[(int)Property.BANANA].work();
		}
		else if(bt == uiGetter.btnProps[(int)Property.PHONE]) // 手机道具
		{
			if(!checkIsCanUseProp(Property.PHONE))
				return;

			// The phone switches the camera to monitor view unless it is already there; this
			// branch does not call reduceOnePorp.
			if(!Instance<MainCamera>.instance.stateMachine.isInState(MainCameraStateWatchMonitor.getInstance()))
			{
				Instance<TimeController>.instance.isUsingPhone = true;
				Instance<MainCamera>.instance.stateMachine.changeState(MainCameraStateWatchMonitor.getInstance());
			}
		}
		else if(bt == uiGetter.btnProps[(int)Property.MASK]) // 面具道具
		{
			if(!checkIsCanUseProp(Property.MASK))
				return;

			// The mask toggles. Outside the mask state a click enters it, but only if the camera
			// is not hiding in the bed, box or tree. Inside the mask state a click returns the
			// camera to idle.
			if(!Instance<MainCamera>.instance.stateMachine.isInState(MainCameraStateHideInMask.getInstance()))
			{
				if(!Instance<MainCamera>.instance.stateMachine.isInState(MainCameraStateHideInBed.getInstance()) &&
				   !Instance<MainCamera>.instance.stateMachine.isInState(MainCameraStateHideInBox.getInstance()) &&
				   !Instance<MainCamera>.instance.stateMachine.isInState(MainCameraStateHideInTree.getInstance()))			
				{
					Instance<MainCamera>.instance.stateMachine.changeState(MainCameraStateHideInMask.getInstance());
				}
			}
			else
			{
				Instance<MainCamera>.instance.stateMachine.changeState(MainCameraStateIdle.getInstance());
			}
		}
		else if(bt == uiGetter.btnProps[(int)Property.REMOTECONTROL]) // 遥控器道具
		{
			if(!checkIsCanUseProp(Property.REMOTECONTROL))
				return;

			// The remote control triggers the lift click on the monitor screen, is consumed, and
			// shows a lift notice.
			UIMonitor.instance.clickLift();
			reduceOnePorp(Property.REMOTECONTROL);
			Instance<TutorialController>.instance.getTutorial(TutorialType.LIFTNOTICE);
			Instance<TutorialController>.instance.hideTutorial(3);
		}
		else if(bt == uiGetter.btnProps[(int)Property.CD]) // cd道具
		{
			if(!checkIsCanUseProp(Property.CD))
				return;

			// The CD works only in maze type F or in the CLOTHE room; anywhere else a notice is
			// shown and nothing is consumed.
			if(Instance<MainCamera>.instance.isInMaze && Instance<MazeController>.instance.getCurrentMazeType() == MazeType.F)
			{
				onCDWork();
			}
			else if(Instance<MainCamera>.instance.currentRoomType == RoomType.CLOTHE)
			{
				onCDWork();
			}
			else
			{
				Instance<TutorialController>.instance.getTutorial(TutorialType.CDNOTICE);
				Instance<TutorialController>.instance.hideTutorial(3);
			}
		}
	}

	/// <summary>
	/// Returns false with no feedback for any prop but the mask while the camera hides in the mask,
	/// so the mask must come off first. Returns false with the USEDPROP notice when the prop's
	/// isUsedProp flag is already set.
	/// </summary>
	public bool checkIsCanUseProp(Property property)
	{
		if(property != Property.MASK && Instance<MainCamera>.instance.stateMachine.isInState(MainCameraStateHideInMask.getInstance()))		
			return false;		

		if(isUsedProp[(int)property])
		{
			Instance<TutorialController>.instance.getTutorial(TutorialType.USEDPROP);
			Instance<TutorialController>.instance.hideTutorial(3);
			return false;
		}

		return true;
	}

	/// <summary>
	/// Marks the prop used and decrements its count in GameData.properyList. When the count reaches
	/// zero or below, it is pinned at 0, the button is hidden and the prop is removed from
	/// GameController.propertys; e.g. a count of 1 drops to 0 and the slot vanishes. updateProp
	/// then redraws and lays out the bar.
	/// </summary>
	public void reduceOnePorp(Property property)
	{
		isUsedProp[(int)property] = true;

		GameData.properyList[(int)property] --;
		
		// 剩余道具为0时删除
		if(GameData.properyList[(int)property] <= 0)
		{
			GameData.properyList[(int)property] = 0;
			uiGetter.btnProps[(int)property].hide();

			GameController.propertys.Remove(property);
		}

		updateProp();
	}

	public override void onButtonDown(MyButton bt)
	{
		base.onButtonDown(bt);

		// Presses are ignored while the slide animation plays, so a toggle cannot restart it
		// midway.
		if(uiGetter.ojPropsGroup.animation.isPlaying)
			return;

		if(bt == uiGetter.btnProps_Direction)
		{
			if(isPropsShowing)
				hideProps();
			else
				showProps();
		}
	}

	private void Update()
	{
		// The brightness slider is dragged only while the game is paused, which showBrightness
		// sets, and while its button reports a touch. The pointer's x is mapped to world x, while
		// y stays at the handle's own pixel y, so the handle moves only sideways.
		if(Instance<GameStateController>.instance.isPauseGame && uiGetter.btnBrightness.isTouchEnter)
		{
			int i;
			Touch touch;
			Vector3 tpos;
			Vector3 mpos;
			if(Application.platform == RuntimePlatform.Android)
			{
				for(i = 0; i < Input.touchCount; i ++)
				{
					touch = Input.GetTouch(i);
					// On Android the touch whose finger id matches the one holding the slider is
					// used; other platforms use the mouse.
					if(touch.fingerId == uiGetter.btnBrightness.getFingerId())
					{
						Vector2 v = touch.position; // 像素位置
						tpos = MathHelper.convertPixelPosToTransformPos(new Vector2((v.x - 21 * MyScreen.screenScale.x) * MyScreen.inverseScreenScaleX, 
						                                                MathHelper.convertTransformPosToPixelPos(uiGetter.btnBrightness.transform.position).y), uiGetter.btnBrightness.transform.position.z);
						
						// The handle moves only strictly between world x 0.17 and 0.75. Brightness
						// is that position scaled to 0..1 over the 0.58 span, e.g. x 0.46 gives
						// 0.5.
						if(tpos.x > 0.17f && tpos.x < 0.75f)
						{
							uiGetter.btnBrightness.transform.position = tpos;
							Platform.setBrightness((tpos.x - 0.17f) / 0.58f);
						}
					}
				}
			}
			else
			{
				Vector3 pos = Input.mousePosition;
				mpos = MathHelper.convertPixelPosToTransformPos(new Vector2((pos.x - 21 * MyScreen.screenScale.x) * MyScreen.inverseScreenScaleX, 
			                                             MathHelper.convertTransformPosToPixelPos(uiGetter.btnBrightness.transform.position).y), uiGetter.btnBrightness.transform.position.z);
				if(mpos.x > 0.17f && mpos.x < 0.75f)
				{
					uiGetter.btnBrightness.transform.position = mpos;
					Platform.setBrightness((mpos.x - 0.17f) / 0.58f);
				}
			}
		}
	}

	/// <summary>
	/// Resets the screen each time it opens. The clock is refreshed, the props bar collapses to y
	/// -0.18 with its buttons deactivated, and the ticket count and flash are hidden. The joystick
	/// is reinitialised, then the brightness panel is shown or hidden per willShowBrightness.
	/// </summary>
	public override void show()
	{
		base.show();

		updateTime();

		uiGetter.ojPropsGroup.transform.position = new Vector3(0, -0.18f, 0);
		isPropsShowing = false;
		
		uiGetter.btnProps_Direction.changeToNormalTexture();
		updateProp();

		// updateProp shows the owned props, then the whole button group is deactivated, so the bar
		// starts closed until showProps reactivates it.
		uiGetter.ojPropBtns.SetActiveRecursively(false);
	
		hideTicketCount();

		uiGetter.imgBlackScreen.hide();

		Instance<MainCamera>.instance.mJoystick.init();

		if(!willShowBrightness)
			hideBrightness();
		else
		{
			showBrightness();
			willShowBrightness = false;
		}
	}

	public void showBrightness()
	{
		uiGetter.imgBrightness.show();
		// The handle x is the inverse of the mapping in Update: 0.17 + 0.58 * brightness, e.g.
		// brightness 1 puts it at 0.75.
		uiGetter.btnBrightness.transform.position = MathHelper.setX(uiGetter.btnBrightness.transform.position, 0.17f + 0.58f * Platform.getBrightness());
		uiGetter.btnBrightness.show();
		uiGetter.btnBrightnessOK.show();
		uiGetter.btnProps_Direction.hide();
		Instance<MainCamera>.instance.mJoystick.gameObject.SetActiveRecursively(false);
		uiGetter.btnOptions.hide();
		// This pause is what lets Update drag the slider; hideBrightness clears it.
		Instance<GameStateController>.instance.isPauseGame = true;
	}

	public void hideBrightness()
	{
		uiGetter.imgBrightness.hide();
		uiGetter.btnBrightness.hide();
		uiGetter.btnBrightnessOK.hide();
		uiGetter.btnProps_Direction.show();
		Instance<MainCamera>.instance.mJoystick.gameObject.SetActiveRecursively(true);
		uiGetter.btnOptions.show();

		Instance<GameStateController>.instance.isPauseGame = false;
	}

	/// <summary>
	/// Sets the black-screen clip speed, picks the origin texture when isBlack and the second
	/// texture otherwise, then shows the image; a call while the clip is playing is ignored.
	/// </summary>
	public void getFlashScreen(bool isBlack, float animationSpeed)
	{
		if(uiGetter.imgBlackScreen.animation.isPlaying) // 闪烁期间不能点
			return;

		if(isBlack)
		{
			uiGetter.imgBlackScreen.animation[animationName_BlackScreen].speed = animationSpeed;
			uiGetter.imgBlackScreen.changeToOriginTexture();
			uiGetter.imgBlackScreen.show();
		}
		else		
		{
			uiGetter.imgBlackScreen.animation[animationName_BlackScreen].speed = animationSpeed;
			uiGetter.imgBlackScreen.changeToSecondTexture();
			uiGetter.imgBlackScreen.show();
		}
	}

	/// <summary>
	/// Rebuilds the clock text from TimeController.currentTime, e.g. 2 becomes "2 AM".
	/// </summary>
	public void updateTime()
	{
		strTime.Remove(0, strTime.Length);
		strTime.Append(Instance<TimeController>.instance.currentTime.ToString());
		// The night starts at 11 PM, so hour 11 shows PM and the hours after midnight AM.
		if(Instance<TimeController>.instance.currentTime == 11)
			strTime.Append(" PM");
		else
			strTime.Append(" AM");

		uiGetter.textTime.text = strTime.ToString();
	}

	/// <summary>
	/// Hides every slot, then shows the button, count text and count background for each prop in
	/// GameController.propertys, taking the count from GameData.properyList. checkPropsPos(true)
	/// then lays them out from scratch.
	/// </summary>
	public void updateProp()
	{
		for(int i = 0; i < uiGetter.btnProps.Length; i ++)
		{
			uiGetter.btnProps[i].hide();
			uiGetter.textPropsCount[i].hide();
			uiGetter.imgPropsCountBg[i].hide();

		}
		
		for(int i = 0; i < GameController.propertys.Count; i ++)
		{
			getPropertyBtn(GameController.propertys[i]).show();
			getPropertyCountText(GameController.propertys[i]).show();
			getPropertyCountText(GameController.propertys[i]).text = GameData.properyList[(int)GameController.propertys[i]].ToString();
			getPropertyCountImg(GameController.propertys[i]).show();
		}
		checkPropsPos(true);
		
		uiGetter.btnShop.show(); // 商店按钮始终显示
	}

	/// <summary>
	/// Plays the props clip forward from time 0, flips the direction button's texture and
	/// reactivates the buttons before updateProp redraws them.
	/// </summary>
	public void showProps()
	{
		uiGetter.ojPropsGroup.animation[animaitonName_Props].time = 0;
		uiGetter.ojPropsGroup.animation[animaitonName_Props].speed = 1;
		uiGetter.ojPropsGroup.animation.Play(animaitonName_Props);
		isPropsShowing = true;

		uiGetter.btnProps_Direction.changeTexture();
		uiGetter.ojPropBtns.SetActiveRecursively(true);

		updateProp();
	}
	public void hideProps()
	{
		if(!isPropsShowing)
			return;

		// Reverse playback: time starts at the clip's end and speed is -1, so the bar slides back
		// over the same clip.
		uiGetter.ojPropsGroup.animation[animaitonName_Props].time = uiGetter.ojPropsGroup.animation[animaitonName_Props].length;
		uiGetter.ojPropsGroup.animation[animaitonName_Props].speed = -1;
		uiGetter.ojPropsGroup.animation.Play(animaitonName_Props);
		isPropsShowing = false;

		uiGetter.btnProps_Direction.changeTexture();

		// hideBtns deactivates the buttons once the reverse clip has run its length; the string
		// must match that method's name for Invoke to find it.
		Invoke("hideBtns", uiGetter.ojPropsGroup.animation[animaitonName_Props].length);

	}

	private void hideBtns()
	{
		uiGetter.ojPropBtns.SetActiveRecursively(false);
	}

	/// <summary>
	/// Shifts every owned prop button and the shop button sideways by deltaPos.x times
	/// inverseScreenScaleX in pixel space. Count text and background keep their fixed offsets from
	/// each button. Does nothing during the slide animation.
	/// </summary>
	public void moveProps(Vector2 deltaPos)
	{
		if(uiGetter.ojPropsGroup.animation.isPlaying)
			return;

		for(int i = 0; i < GameController.propertys.Count; i ++)
		{
			MyButton btn = getPropertyBtn(GameController.propertys[i]);
			btn.transform.position = MathHelper.convertPixelPosToTransformPos(MathHelper.convertTransformPosToPixelPos(btn.transform.position) 
            	                                                          	+ new Vector2(deltaPos.x * MyScreen.inverseScreenScaleX, 0), btn.transform.position.z);

			MyText txt = getPropertyCountText(GameController.propertys[i]);
			txt.transform.position = MathHelper.setOffsetXYZ(btn.transform.position, xOffestCount, yOffestCount, 0.1f);

			MyImage img = getPropertyCountImg(GameController.propertys[i]);
			img.transform.position = MathHelper.setOffsetXYZ(btn.transform.position, xOffestImg, yOffestImg, 0.05f);

		}

		uiGetter.btnShop.transform.position = MathHelper.convertPixelPosToTransformPos(MathHelper.convertTransformPosToPixelPos(uiGetter.btnShop.transform.position) 
			                                                                     	+ new Vector2(deltaPos.x * MyScreen.inverseScreenScaleX, 0), uiGetter.btnShop.transform.position.z);
	}

	// 根据道具个数改变道具条位置
	public void checkPropsPos(bool isSet)
	{
		// With no props, the shop button is placed at x 0 on the bar's row and layout stops.
		if(GameController.propertys.Count == 0)
		{
			uiGetter.btnShop.transform.position = MathHelper.convertPixelPosToTransformPos(new Vector2(0, 
			                       MathHelper.convertTransformPosToPixelPos(uiGetter.ojPropsGroup.transform.position).y), uiGetter.btnShop.transform.position.z);
			uiGetter.btnShop.transform.position = MathHelper.setX(uiGetter.btnShop.transform.position, 0);
			return;
		}

		// Positions are left untouched while the slide animation plays.
		if(uiGetter.ojPropsGroup.animation.isPlaying)
			return;

		// 设置第一个道具位置
		MyButton btn1 = getPropertyBtn(GameController.propertys[0]);
		MyText txt1 = getPropertyCountText(GameController.propertys[0]);
		MyImage img1 = getPropertyCountImg(GameController.propertys[0]);
		// The first button is pulled back to pixel x 0 when it sits to the right of it, so the row
		// never starts past the left edge.
		if(MathHelper.convertTransformPosToPixelPos(btn1.transform.position).x > 0)
		{
			btn1.transform.position = MathHelper.convertPixelPosToTransformPos(new Vector2(0, 
		           MathHelper.convertTransformPosToPixelPos(uiGetter.ojPropsGroup.transform.position).y), btn1.transform.position.z);

			txt1.transform.position = MathHelper.setOffsetXYZ(btn1.transform.position, xOffestCount, yOffestCount, 0.1f);
			img1.transform.position = MathHelper.setOffsetXYZ(btn1.transform.position, xOffestImg, yOffestImg, 0.05f);
		}

		// 设置剩余道具位置
		for(int i = 1; i < GameController.propertys.Count; i ++)
		{
			// Each following button is placed 190.27486 pixels to the right of the previous one,
			// chaining from the first.
			MyButton btn = getPropertyBtn(GameController.propertys[i]);
			btn.transform.position = MathHelper.convertPixelPosToTransformPos(MathHelper.convertTransformPosToPixelPos(
				                 getPropertyBtn(GameController.propertys[i - 1]).transform.position) + new Vector2(190.27486f, 0), btn.transform.position.z);
			
			MyText txt = getPropertyCountText(GameController.propertys[i]);
			txt.transform.position = MathHelper.setOffsetXYZ(btn.transform.position, xOffestCount, yOffestCount, 0.1f);

			MyImage img = getPropertyCountImg(GameController.propertys[i]);
			img.transform.position = MathHelper.setOffsetXYZ(btn.transform.position, xOffestImg, yOffestImg, 0.05f);		
		}

		
		MyButton btn2 = getPropertyBtn(GameController.propertys[GameController.propertys.Count - 1]);
		MyText txt2 = getPropertyCountText(GameController.propertys[GameController.propertys.Count - 1]);
		MyImage img2 = getPropertyCountImg(GameController.propertys[GameController.propertys.Count - 1]);
		// With more than 3 props, the last button's pixel x is anchored at 440: always when isSet,
		// otherwise only if it has moved left of 440. The rest are then laid out again from right
		// to left at the same spacing, e.g. 5 props put the first at 440 - 4 * 190.27486 = -321.1.
		if(GameController.propertys.Count > 3)
		{
			if(isSet)
			{
				btn2.transform.position = MathHelper.convertPixelPosToTransformPos(new Vector2(440f, 
		           MathHelper.convertTransformPosToPixelPos(uiGetter.ojPropsGroup.transform.position).y), btn2.transform.position.z);

				txt2.transform.position = MathHelper.setOffsetXYZ(btn2.transform.position, xOffestCount, yOffestCount, 0.1f);
				img2.transform.position = MathHelper.setOffsetXYZ(btn2.transform.position, xOffestImg, yOffestImg, 0.05f);

				for(int i = GameController.propertys.Count - 2; i >= 0 ; i --)
				{
					MyButton btn = getPropertyBtn(GameController.propertys[i]);
					btn.transform.position = MathHelper.convertPixelPosToTransformPos(MathHelper.convertTransformPosToPixelPos(
						                 getPropertyBtn(GameController.propertys[i + 1]).transform.position) - new Vector2(190.27486f, 0), btn.transform.position.z);
					
					MyText txt = getPropertyCountText(GameController.propertys[i]);
					txt.transform.position = MathHelper.setOffsetXYZ(btn.transform.position, xOffestCount, yOffestCount, 0.1f);

					MyImage img = getPropertyCountImg(GameController.propertys[i]);
					img.transform.position = MathHelper.setOffsetXYZ(btn.transform.position, xOffestImg, yOffestImg, 0.05f);
				}
			}
			else
			{
				if(MathHelper.convertTransformPosToPixelPos(btn2.transform.position).x < 440f)
				{
					btn2.transform.position = MathHelper.convertPixelPosToTransformPos(new Vector2(440f, 
		           		MathHelper.convertTransformPosToPixelPos(uiGetter.ojPropsGroup.transform.position).y), btn2.transform.position.z);

					txt2.transform.position = MathHelper.setOffsetXYZ(btn2.transform.position, xOffestCount, yOffestCount, 0.1f);
					img2.transform.position = MathHelper.setOffsetXYZ(btn2.transform.position, xOffestImg, yOffestImg, 0.05f);

					for(int i = GameController.propertys.Count - 2; i >= 0 ; i --)
					{
						MyButton btn = getPropertyBtn(GameController.propertys[i]);
						btn.transform.position = MathHelper.convertPixelPosToTransformPos(MathHelper.convertTransformPosToPixelPos(
								getPropertyBtn(GameController.propertys[i + 1]).transform.position) - new Vector2(190.27486f, 0), btn.transform.position.z);
					
						MyText txt = getPropertyCountText(GameController.propertys[i]);
						txt.transform.position = MathHelper.setOffsetXYZ(btn.transform.position, xOffestCount, yOffestCount, 0.1f);

						MyImage img = getPropertyCountImg(GameController.propertys[i]);
						img.transform.position = MathHelper.setOffsetXYZ(btn.transform.position, xOffestImg, yOffestImg, 0.05f);
					}
				}
			}
		}
		else
		{
			// With 3 or fewer props, the last button must sit at least at (count - 1) * 190.27486,
			// e.g. 380.55 for 3. Laying the rest out again from right to left then puts the first
			// back at 0.
			if(MathHelper.convertTransformPosToPixelPos(btn2.transform.position).x < (GameController.propertys.Count - 1) * 190.27486f)
			{
				btn2.transform.position = MathHelper.convertPixelPosToTransformPos(new Vector2((GameController.propertys.Count - 1) * 190.27486f, 
		           MathHelper.convertTransformPosToPixelPos(uiGetter.ojPropsGroup.transform.position).y), btn2.transform.position.z);

				txt2.transform.position = MathHelper.setOffsetXYZ(btn2.transform.position, xOffestCount, yOffestCount, 0.1f);
				img2.transform.position = MathHelper.setOffsetXYZ(btn2.transform.position, xOffestImg, yOffestImg, 0.05f);

				for(int i = GameController.propertys.Count - 2; i >= 0 ; i --)
				{
					MyButton btn = getPropertyBtn(GameController.propertys[i]);
					btn.transform.position = MathHelper.convertPixelPosToTransformPos(MathHelper.convertTransformPosToPixelPos(
						                 	getPropertyBtn(GameController.propertys[i + 1]).transform.position) - new Vector2(190.27486f, 0), btn.transform.position.z);
					
					MyText txt = getPropertyCountText(GameController.propertys[i]);
					txt.transform.position = MathHelper.setOffsetXYZ(btn.transform.position, xOffestCount, yOffestCount, 0.1f);

					MyImage img = getPropertyCountImg(GameController.propertys[i]);
					img.transform.position = MathHelper.setOffsetXYZ(btn.transform.position, xOffestImg, yOffestImg, 0.05f);
				}
			}
		}

		// 商城按钮
		uiGetter.btnShop.transform.position = MathHelper.convertPixelPosToTransformPos(MathHelper.convertTransformPosToPixelPos(
			                 getPropertyBtn(GameController.propertys[GameController.propertys.Count - 1]).transform.position) + new Vector2(190.27486f, 0), uiGetter.btnShop.transform.position.z);

	}

	/// <summary>
	/// These lookups index uiGetter's arrays by (int)Property, so those arrays must follow the
	/// Property order.
	/// </summary>
	private MyButton getPropertyBtn(Property prop)
	{
		return uiGetter.btnProps[(int)prop];
	}

	private MyText getPropertyCountText(Property prop)
	{
		return uiGetter.textPropsCount[(int)prop];
	}

	private MyImage getPropertyCountImg(Property prop)
	{
		return uiGetter.imgPropsCountBg[(int)prop];
	}


	/// <summary>
	/// Consumes a CD, runs the CD scene object's work() and plays the RAIDO sound; the CD click
	/// branch calls it once its location check passes.
	/// </summary>
	public void onCDWork()
	{
		reduceOnePorp(Property.CD);
		Instance<GameStateController>.instance.ojPropList[(int)Property.CD].work(); 
		Instance<AudioController>.instance.play(AudioType.RAIDO);
	}

	// 显示票的数量
	public void showTicketCount()
	{
		uiGetter.imgTicket.gameObject.SetActiveRecursively(true);
		uiGetter.imgX.gameObject.SetActiveRecursively(true);
		
		// The count is read from Platform.getTicketCount only when this runs, so the shown value
		// changes only on another call.
		uiGetter.textTicketCount.text = Platform.getTicketCount().ToString();
		uiGetter.textTicketCount.gameObject.SetActiveRecursively(true);
	}

	public void hideTicketCount()
	{
		uiGetter.imgTicket.gameObject.SetActiveRecursively(false);
		uiGetter.imgX.gameObject.SetActiveRecursively(false);
		uiGetter.textTicketCount.gameObject.SetActiveRecursively(false);
	}
}
