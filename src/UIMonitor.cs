/*
 * Drives the security-monitor screen: it switches the main camera between numbered camera views,
 * shows the extra button each view needs, and draws battery and lift-progress bars. Update rolls a
 * random static-snowflake burst, animates any running burst, and refreshes the progress bar while
 * camera 9 is selected. show restores the last chosen camera and lays the screen out for either
 * the computer or the phone; on the phone it also places map dots for items and the player.
 * Widgets come from the UIMonitorGetter built in internalCreateUI, and game state is read from
 * other controllers through Instance<T>.instance.
 */
using UnityEngine;
using System;

public class UIMonitor : UIBase
{
    /// <summary>
    /// Id of the camera last chosen in clickCamera, counted from 1; 0 means none yet, which makes
    /// toPreLocation fall back to camera 11 and refreshButton hide every extra button.
    /// </summary>
    private int preCameraPos;
    public UIMonitorGetter uiGetter;
	/// <summary>
	/// Set by the first Awake and cleared in OnDestroy only by the object that set it.
	/// </summary>
	public static UIMonitor instance ;
    /// <summary>
    /// Object whose animation clickLift plays; lift clicks are ignored while that animation runs.
    /// </summary>
    public GameObject lift;
    /// <summary>
    /// Limits the day-one close-door notice to one showing per monitor object.
    /// </summary>
    private bool isShowCloseDoor;
    private bool isLightChange;

    #region snow flake
    /// <summary>
    /// Seconds between snowflake texture steps; interval counts down from it in showSnowFlake.
    /// </summary>
    static float frequency = 0.05f;
    private bool isShowSnowFlake = false;
    /// <summary>
    /// Seconds left in the current burst; getSnowFlake sets 0.3, so at 0.05 per step a burst shows
    /// about six texture changes.
    /// </summary>
    private float showSnowFlakeTime;
    float interval = frequency;
    #endregion

	private void Awake()   
	{   
		// A second copy logs a warning and returns before MyScreen.init, without replacing
		// instance.
		if (instance!=null && instance != this)
		{
            Debug.LogWarning(instance.name + " instance should be singleton!");
			return;
		}
		instance = this;
        MyScreen.init();

        // qualityLevel is read only after MyScreen.init; on low quality the UI is not loaded at
        // start.
        if (MyScreen.qualityLevel == QualityLevel.LOW)
        {
            isLoadAtStart = false;
        }
	}

    private void Update()
    {
        // While paused only the burst sound is stopped; the burst timer does not advance, so a
        // running burst carries on after the pause.
        if (Instance<GameStateController>.instance.isPauseGame == true)
        {
            Instance<AudioController>.instance.stop(AudioType.SNOWFLAKE);
            return;
        }

        // random start snow flake
        if (UnityEngine.Random.Range(0, 300) == 129 && isShowSnowFlake == false)
        {
            // Random.Range with ints excludes 300, so one of 300 equal values hits, roughly once
            // per 300 unpaused frames; getSnowFlake may still refuse, for example while the phone
            // is in use.
            getSnowFlake();
        }

        // change snowflake & check hide snow flake
        if (isShowSnowFlake == true)
        {
            showSnowFlake();
        }

        //check ojProgress
        if (preCameraPos == 9)
        {
            // Camera 9 is the lift view, and its bar is redrawn every frame only while it is the
            // selected camera.
            checkProgress();
        }
    }

    /// <summary>
    /// Syncs both gallery light buttons with TimeController: a light that should be on gets an
    /// active button, offset by (-12, -10) scaled pixels at full texture size; otherwise the button
    /// returns to normal.
    /// </summary>
    private void updateLightBtn()
    {
        if (Instance<TimeController>.instance.isShouldLight17 == false)
        {
            uiGetter.btnGalleryLight17.setNormal();
        }
        else
        {
            uiGetter.btnGalleryLight17.setActived(false);
            uiGetter.btnGalleryLight17.guiTexture.pixelInset = new Rect(-12 * MyScreen.screenScale.x, -10 * MyScreen.screenScale.y, uiGetter.btnGalleryLight17.guiTexture.texture.width * MyScreen.screenScale.x, uiGetter.btnGalleryLight17.guiTexture.texture.height * MyScreen.screenScale.y);
        }

        if (Instance<TimeController>.instance.isShouldLight19 == false)
        {
            uiGetter.btnGalleryLight19.setNormal();
        }
        else
        {
            uiGetter.btnGalleryLight19.setActived(false);
            uiGetter.btnGalleryLight19.guiTexture.pixelInset = new Rect(-12 * MyScreen.screenScale.x, -10 * MyScreen.screenScale.y, uiGetter.btnGalleryLight19.guiTexture.texture.width * MyScreen.screenScale.x, uiGetter.btnGalleryLight19.guiTexture.texture.height * MyScreen.screenScale.y);
        }
    }

    public void OnDestroy()
    {
        // Only the registered object clears the singleton, so destroying a rejected duplicate
        // leaves the live instance in place.
        if (instance == this)
        {
            instance = null;
        }
    }

    // build prefab
    protected override void internalCreateUI()
    {
        // creator and prefabName come from UIBase; uiGetter is assigned only when the prefab was
        // actually created.
        GameObject uiGo = creator.createUI(this.transform, prefabName);
        if (uiGo != null)
        {
            uiGetter = uiGo.GetComponent<UIMonitorGetter>();
        }
    }

    protected override MonoBehaviour internalGetUIGetter()
    {
        return uiGetter;
    }

    protected override void internalSetUIGetterNull()
    {
        // getSnowFlake and refreshBattery return early in this null state.
        uiGetter = null;
    }

    // change progress 
    private void checkProgress()
    {
        // Only days 1 to 7 draw the bar, and currentDay must be at least 1 because it indexes
        // Global.timeToPressLift at day - 1.
        if (TimeController.currentDay < 8)
        {
            if (Instance<MonsterController>.instance.rabbit.isAttackForLift == false)
            {
                // Height is 190 * (T - t) / T scaled pixels, with T the day's limit and t
                // MainCamera.timeToPressLift: T = 60 and t = 15 give 142.5, and clickLift's reset
                // of t to 0 refills it to 190.
                uiGetter.imgProgress.guiTexture.pixelInset = new Rect(0 * MyScreen.screenScale.x , 0 * MyScreen.screenScale.y, 21 * MyScreen.screenScale.x , 190 * MyScreen.screenScale.y * (Global.timeToPressLift[TimeController.currentDay - 1] - Instance<MainCamera>.instance.timeToPressLift) / Global.timeToPressLift[TimeController.currentDay - 1]);
            }
            else
            {
                // While the rabbit attacks the lift the bar is drawn with zero height.
                uiGetter.imgProgress.guiTexture.pixelInset = new Rect(0 * MyScreen.screenScale.x, 0 * MyScreen.screenScale.y, 21 * MyScreen.screenScale.x, 0 * MyScreen.screenScale.y);
            }
        }
    }

    // snow flake
     public void getSnowFlake()
    {
        // Refuses while a burst runs, while the phone is in use, or with no widgets; show relies
        // on the first guard to block the burst its own camera restore would start.
        if (isShowSnowFlake == true || Instance<TimeController>.instance.isUsingPhone == true || uiGetter == null)
        {
            return;
        }
        showSnowFlakeTime = 0.3f;
        isShowSnowFlake = true;
        uiGetter.imgSnowFlake_1.show();
        uiGetter.imgSnowFlake_2.show();
        uiGetter.imgSnowFlake_3.show();
        Instance<AudioController>.instance.play(AudioType.SNOWFLAKE);
    }

    //play effect

    public void playCamera9Animation(bool isPlay)
    {
        // Index 8 is camera 9's button; starting only when idle keeps repeated calls from
        // restarting the animation, and stopping leaves the button at half alpha.
        if (isPlay == true)
        {
            if (uiGetter.btnCameras[8].animation.isPlaying == false)
            {
                uiGetter.btnCameras[8].animation.Play();
            }
        }
        else
        {
            uiGetter.btnCameras[8].animation.Stop();
            uiGetter.btnCameras[8].setAlpha(0.5f);
        }
    }

    // show dot
    private void showDot(Vector3 pos, bool isUser, int dotIndex)
    {
        // dotIndex selects the imgDots slot; the player marker goes to imgUserPos instead and
        // dotIndex is unused.
        if (isUser == true)
        {
            showUserPos(pos);
        }
        else
        {
            uiGetter.imgDots[dotIndex].show();
            // World x and z map to map pixels piecewise: x > 0 uses 307 * (1 - x / 25) + 322 (x =
            // 25 gives 322), x <= 0 uses 120 * (-x / 8) + 600 (x = -8 gives 720); z > 0 uses 135 *
            // (1 - z / 18) + 35 (z = 18 gives 35), z <= 0 uses 120 * (-z / 38) + 170 (z = -38
            // gives 290).
            if (pos.z > 0)
            {
                if (pos.x > 0)
                {
                    uiGetter.imgDots[dotIndex].transform.position = MathHelper.convertPixelPosToTransformPos(new Vector2(307 * (1 - pos.x / 25) + 322, 135 * (1 - pos.z / 18) + 35), 2f);
                }
                else
                {
                    uiGetter.imgDots[dotIndex].transform.position = MathHelper.convertPixelPosToTransformPos(new Vector2(120 * (- pos.x / 8) + 600, 135 * (1 - pos.z / 18) + 35), 2f);
                }
            }
            else
            {
                if (pos.x > 0)
                {
                    uiGetter.imgDots[dotIndex].transform.position = MathHelper.convertPixelPosToTransformPos(new Vector2(307 * (1 - pos.x / 25) + 322 , 120 * (-pos.z / 38) + 170 ), 2f);
                }
                else
                {
                    uiGetter.imgDots[dotIndex].transform.position = MathHelper.convertPixelPosToTransformPos(new Vector2(120 * (- pos.x / 8) + 600 , 120 * (-pos.z / 38) + 170), 2f);
                }
            }
        }
    }

    private void showUserPos(Vector3 pos)
    {
        // Same four-branch mapping as showDot; inside the maze the marker is neither shown nor
        // moved, so it keeps whatever state it had.
        if (Instance<MainCamera>.instance.isInMaze == false)
        {
            uiGetter.imgUserPos.show();
            if (pos.z > 0)
            {
                if (pos.x > 0)
                {
                    uiGetter.imgUserPos.transform.position = MathHelper.convertPixelPosToTransformPos(new Vector2(307 * (1 - pos.x / 25) + 322, 135 * (1 - pos.z / 18) + 35), 2f);
                }
                else
                {
                    uiGetter.imgUserPos.transform.position = MathHelper.convertPixelPosToTransformPos(new Vector2(120 * (-pos.x / 8) + 600, 135 * (1 - pos.z / 18) + 35), 2f);
                }
            }
            else
            {
                if (pos.x > 0)
                {
                    uiGetter.imgUserPos.transform.position = MathHelper.convertPixelPosToTransformPos(new Vector2(307 * (1 - pos.x / 25) + 322, 120 * (-pos.z / 38) + 170), 2f);
                }
                else
                {
                    uiGetter.imgUserPos.transform.position = MathHelper.convertPixelPosToTransformPos(new Vector2(120 * (-pos.x / 8) + 600, 120 * (-pos.z / 38) + 170), 2f);
                }
            }
        }
    }

    public override void hide()
    {
        base.hide();
        // Stops the burst and radio sounds that Update and clickCamera may have started.
        Instance<AudioController>.instance.stop(AudioType.SNOWFLAKE);
        Instance<AudioController>.instance.stop(AudioType.RAIDO);
    }

    #region dot
    private void hideAllDots()
    {
        // Clears every map dot and the player marker, both before refreshPropAtPhone places a new
        // set and in computer view.
        for (int i = 0; i < uiGetter.imgDots.Length; i++)
        {
            uiGetter.imgDots[i].hide();
        }
        uiGetter.imgUserPos.hide();
    }
    #endregion

    #region contact
    void refreshPropAtPhone()
    {
        // Slots fill from 0 upward: up to three active diaries, the map, then the doll or the
        // banana, so at most five slots are used and imgDots needs at least that many.
        hideAllDots();
        int iDots = 0;
        for (int i = 0; i < 3; i++)
        {
            // TimeController.diarys must hold at least three entries; inactive ones leave no gap
            // in the slot order.
            if (Instance<TimeController>.instance.diarys[i].gameObject.active == true)
            {
                showDot(Instance<TimeController>.instance.diarys[i].transform.position, false, iDots++);
            }
        }
        if (Instance<TimeController>.instance.map.gameObject.active == true)
        {
            showDot(Instance<TimeController>.instance.map.transform.position, false, iDots++);
        }

        // Only one of the doll and the banana is marked; the banana appears only when the doll is
        // hidden or used.
        if (Instance<GameStateController>.instance.ojPropList[(int)Property.DOLL].gameObject.active == true && Instance<GameStateController>.instance.ojPropList[(int)Property.DOLL].state != State.USED)
        {
            showDot(Instance<GameStateController>.instance.ojPropList[(int)Property.DOLL].transform.position, false, iDots++);
        }
        else if (Instance<GameStateController>.instance.ojPropList[(int)Property.BANANA].gameObject.active == true && Instance<GameStateController>.instance.ojPropList[(int)Property.BANANA].state != State.USED)
        {
            showDot(Instance<GameStateController>.instance.ojPropList[(int)Property.BANANA].transform.position, false, iDots++);
        }

        // The player marker is placed last and takes no dot slot.
        showDot(Instance<MainCamera>.instance.transform.position, true, -1);
    }
    #endregion

    #region SnowFlake
    void showSnowFlake()
    {
        // flashing
        if (interval <= 0)
        {
            // Each step moves imgSnowFlake_1 along the cycle origin, second, third, origin and
            // restarts the 0.05 s countdown; if none of the three matches, interval stays at or
            // below zero and the check repeats next frame.
            if (uiGetter.imgSnowFlake_1.isOriginTexture() == true)
            {
                uiGetter.imgSnowFlake_1.changeToSecondTexture();
                interval = frequency;
            }
            else if (uiGetter.imgSnowFlake_1.isSecondTexture() == true)
            {
                uiGetter.imgSnowFlake_1.changeToThirdTexture();
                interval = frequency;
            }
            else if (uiGetter.imgSnowFlake_1.isThirdTexture() == true)
            {
                uiGetter.imgSnowFlake_1.changeToOriginTexture();
                interval = frequency;
            }

            // Images 2 and 3 jump to a random height each step: Range(0, 320) yields 0 to 319, so
            // y runs from 0.083 to about 0.748 while x and z stay put.
            uiGetter.imgSnowFlake_2.transform.position = new Vector3(uiGetter.imgSnowFlake_2.transform.position.x, 0.083f + UnityEngine.Random.Range(0, 320) / 480f, uiGetter.imgSnowFlake_2.transform.position.z);
            uiGetter.imgSnowFlake_3.transform.position = new Vector3(uiGetter.imgSnowFlake_3.transform.position.x, 0.083f + UnityEngine.Random.Range(0, 320) / 480f, uiGetter.imgSnowFlake_3.transform.position.z);
        }

        // change texture
        if (interval > 0)
        {
            // Counted down only while positive, so it can drop below zero by one frame's time,
            // which just triggers the next step.
            interval -= Time.deltaTime;
        }

        // hide snowflake
        showSnowFlakeTime -= Time.deltaTime;
        // When the 0.3 s run out the burst ends, and clearing the flag lets Update roll a new one.
        if (showSnowFlakeTime < 0)
        {
            isShowSnowFlake = false;
            uiGetter.imgSnowFlake_1.hide();
            uiGetter.imgSnowFlake_2.hide();
            uiGetter.imgSnowFlake_3.hide();
            Instance<AudioController>.instance.stop(AudioType.SNOWFLAKE);
        }
    }

    #endregion

    #region show & hide
    public override void show()
    {
        base.show();
        // A running flag with zero time left makes getSnowFlake refuse the burst from
        // toPreLocation's clickCamera, and the next Update's showSnowFlake ends it at once, hiding
        // the images and stopping the sound.
        isShowSnowFlake = true;
        showSnowFlakeTime = 0;
        updateLightBtn();
        uiGetter.imgSnowFlake_1.hide();
        uiGetter.imgSnowFlake_2.hide();
        uiGetter.imgSnowFlake_3.hide();
        // All extra buttons start hidden; refreshButton and the clickCamera inside toPreLocation
        // show the one the restored camera needs.
        uiGetter.btnGalleryLight19.hide();
        uiGetter.btnGalleryLight17.hide();
        uiGetter.btnLift.hide();
        Instance<TimeController>.instance.refreshLight(); // open the light
        // The monitor tutorial appears only on the first opening during day one, with the burst
        // sound stopped first.
        if (Instance<TutorialController>.instance.isOpenMonitor == false && TimeController.currentDay == 1)
        {
            Instance<AudioController>.instance.stop(AudioType.SNOWFLAKE);
            Instance<TutorialController>.instance.isOpenMonitor = true;
            Instance<TutorialController>.instance.getTutorial(TutorialType.OPENMONITOR);
            Instance<TutorialController>.instance.hideTutorial(4f);
            Platform.flurryEventFirstUserComputer();
        }

        refreshView();
        refreshButton();
        // Phone and computer keep separate battery levels: GameData for the phone, TimeController
        // for the computer.
        if (Instance<TimeController>.instance.isUsingPhone == true)
        {
            refreshBattery(GameData.batteryNum_Phone);
        }
        else
        {
            refreshBattery(Instance<TimeController>.instance.batteryNum_Computer);
        }
        // Runs after layout and buttons are set, and itself ends in another refreshButton.
        toPreLocation();
        showUserPos(Instance<MainCamera>.instance.transform.position);
    }

    public void refreshBattery(int batteryCount)
    {
        // Draws only while MainCamera is in the monitor-watching state; calls made outside it
        // change nothing.
        if (Instance<MainCamera>.instance.stateMachine.isInState(MainCameraStateWatchMonitor.getInstance()) == false)
        {
            return;
        }
        if (instance == null || uiGetter == null )
        {
            return;
        }
        // batteryCount is read as a percentage of a 64-pixel bar: 50 gives 32 scaled pixels, 100
        // the full 64.
        uiGetter.imgBattery.guiTexture.pixelInset = new Rect(0 * MyScreen.screenScale.x, 0 * MyScreen.screenScale.y, 64 * MyScreen.screenScale.x * (batteryCount / 100f), 20 * MyScreen.screenScale.y);
    }

    void refreshView()
    {
        // Phone mode swaps the monitor backgrounds for a phone frame and moves the battery, back
        // button and progress group to fixed positions; computer mode puts them back.
        if (Instance<TimeController>.instance.isUsingPhone == true)
        {
            // The phone frame is loaded from Resources once and reused; later phone openings only
            // reactivate it.
            if (uiGetter.imgPhoneBg == null)
            {
                UnityEngine.Object phoneBgPrefab = Resources.Load("imgPhoneBg", typeof(GameObject));
                uiGetter.imgPhoneBg = Instantiate(phoneBgPrefab) as GameObject;
                uiGetter.imgPhoneBg.transform.parent = uiGetter.transform;
            }

            uiGetter.imgPhoneBg.SetActiveRecursively(true);
            // Only the first four imgBgs are hidden, so the array needs at least four entries.
            for (int i = 0; i < 4; i++)
            {
                uiGetter.imgBgs[i].hide();
            }

            uiGetter.imgBattery.transform.position = new Vector3(0.03375f, 0.9104167f, 2);
            uiGetter.imgBatteryBg.transform.position = new Vector3(0.02375f, 0.8958333f, 1.5f);
            uiGetter.btnBack.transform.position = new Vector3(0.02f, 0.03958319f, 0);
            uiGetter.ojProgress.transform.position = new Vector3(-0.12f, 0, 0);
            refreshPropAtPhone();
        }
        else
        {
            if (uiGetter.imgPhoneBg != null)
            {
                uiGetter.imgPhoneBg.SetActiveRecursively(false);
            }
            uiGetter.imgBattery.transform.position = new Vector3(0.13375f, 0.8687509f, 2);
            uiGetter.imgBatteryBg.transform.position = new Vector3(0.12375f, 0.8541662f, 1.5f);
            uiGetter.btnBack.transform.position = new Vector3(0.1287497f, 0.08124986f, 0);
            uiGetter.ojProgress.transform.position = Vector3.zero;
            hideAllDots();
        }
    }

    void refreshButton()
    {

        // Camera 9 shows the lift button, camera 3 the light-19 button and camera 8 the light-17
        // button; with no camera chosen, on the phone, or on any other camera all three stay
        // hidden.
        if (preCameraPos != 0)
        {
            if (Instance<TimeController>.instance.isUsingPhone == true)
            {
                uiGetter.btnGalleryLight19.hide();
                uiGetter.btnGalleryLight17.hide();
                uiGetter.btnLift.hide();
            }
            else if (preCameraPos == 9)
            {
                uiGetter.btnGalleryLight19.hide();
                uiGetter.btnGalleryLight17.hide();
                uiGetter.btnLift.show();
            }
            else if (preCameraPos == 3)
            {
                uiGetter.btnGalleryLight17.hide();
                uiGetter.btnLift.hide();
                uiGetter.btnGalleryLight19.show();
            }
            else if (preCameraPos == 8)
            {
                uiGetter.btnGalleryLight19.hide();
                uiGetter.btnLift.hide();
                uiGetter.btnGalleryLight17.show();
            }
            else
            {
                uiGetter.btnGalleryLight19.hide();
                uiGetter.btnGalleryLight17.hide();
                uiGetter.btnLift.hide();
            }
        }
        else
        {
            uiGetter.btnGalleryLight19.hide();
            uiGetter.btnGalleryLight17.hide();
            uiGetter.btnLift.hide();
        }
    }

    public void back()
    {
        // Returns MainCamera to its state before watching and clears the phone flag, so the next
        // show lays out the computer view unless the flag is set again.
        Instance<MainCamera>.instance.stateMachine.backToPreState();
        Instance<TimeController>.instance.refreshLight(); // open the current location light
        Instance<TimeController>.instance.isUsingPhone = false; // phone disable
    }
    #endregion

    #region onButten

    public override void onButtonClick(MyButton bt)
    {
        base.onButtonClick(bt);
        if (bt == uiGetter.btnBack)
        {
            back();
        }
        else if (bt == uiGetter.btnGalleryLight17)
        {
            // Each toggle also flips a door's freeze: a lit light 17 freezes door 16 and a lit
            // light 19 freezes door 15; updateLightBtn then redraws both buttons.
            if (Instance<TimeController>.instance.isShouldLight17 == true)
            {
                Instance<TimeController>.instance.isShouldLight17 = false;
                Instance<TimeController>.instance.refreshLight();
                Instance<GameStateController>.instance.getDoor(16).isFreeze = false;
            }
            else
            {
                Instance<TimeController>.instance.isShouldLight17 = true;
                Instance<TimeController>.instance.refreshLight();
                Instance<GameStateController>.instance.getDoor(16).isFreeze = true;
            }
            updateLightBtn();
        }
        else if (bt == uiGetter.btnGalleryLight19)
        {
            if (Instance<TimeController>.instance.isShouldLight19 == true)
            {
                Instance<TimeController>.instance.isShouldLight19 = false;
                Instance<TimeController>.instance.refreshLight();
                Instance<GameStateController>.instance.getDoor(15).isFreeze = false;
            }
            else
            {
                Instance<TimeController>.instance.isShouldLight19 = true;
                Instance<TimeController>.instance.refreshLight();
                Instance<GameStateController>.instance.getDoor(15).isFreeze = true;
            }
            updateLightBtn();
        }
        else if (bt == uiGetter.btnLift)
        {
            clickLift();
        }
        else 
        {
            // Any other button is handled as a camera button; a cameraID of 0 is logged before the
            // call.
            if (bt.cameraID == 0)
            {
                Debug.LogError("camera ID = 0");
            }
            clickCamera(bt.cameraID);
        }
    }

    public void clickLift()
    {
        // A click while the lift animation plays is ignored.
        if ( lift.animation.isPlaying== false)
        {
            lift.animation.Play();
            Instance<AudioController>.instance.play(AudioType.LIFT);
            // Zeroing the countdown refills the bar drawn by checkProgress and calls off the
            // rabbit's lift attack.
            Instance<MainCamera>.instance.timeToPressLift = 0;
            Instance<MonsterController>.instance.rabbit.cancelAttackForLift();
            // The radio restarts only when silent and while the monitor is being watched.
            if (Instance<AudioController>.instance.isPlaying(AudioType.RAIDO) == false && Instance<MainCamera>.instance.stateMachine.isInState(MainCameraStateWatchMonitor.getInstance()) == true)
            {
                Instance<AudioController>.instance.play(AudioType.RAIDO);
            }
        }
    }

    void clickCamera(int id)
    {
        // Every switch tries to start a burst, subject to getSnowFlake's guards.
        getSnowFlake();
        // Camera ids count from 1, so Global's position, rotation and field-of-view arrays are
        // read at id - 1.
        Instance<MainCamera>.instance.changeCameraPosition(Global.cameraPostionOnMonitor[id - 1], Global.cameraRotationOnMonitor[id - 1], Global.cameraFieldOfViewOnMonitor[id - 1]);
        // All camera buttons are reset before the chosen one is marked active, leaving only that
        // one selected.
        foreach (MyButton bt in allButtons)
        {
            if (bt.cameraID > 0)
            {
                bt.setNormal();
            }
        }

        if (id > 0)
        {
            uiGetter.btnCameras[id - 1].setActived(false);
            preCameraPos = id;
        }

        // Camera 9 plays the radio unless the lift is under attack, shows the progress group and
        // stops the camera 9 alert; any other camera silences the radio, hides progress, and
        // flashes camera 9's button while the attack lasts.
        if (id == 9)
        {
            if (Instance<MonsterController>.instance.rabbit.isAttackForLift == false)
            {
                Instance<AudioController>.instance.play(AudioType.RAIDO);
            }
            uiGetter.ojProgress.SetActiveRecursively(true);
            playCamera9Animation(false);
        }
        else
        {
            Instance<AudioController>.instance.stop(AudioType.RAIDO);
            uiGetter.ojProgress.SetActiveRecursively(false);
            if (Instance<MonsterController>.instance.rabbit.isAttackForLift == true)
            {
                playCamera9Animation(true);
            }

            // On day one, the first switch to camera 3 or 8, the cameras with light buttons, shows
            // the close-door notice once.
            if (TimeController.currentDay == 1 && isShowCloseDoor == false)
            {
                if (id == 3 || id == 8)
                {
                    Instance<TutorialController>.instance.getTutorial(TutorialType.CLOSEDOORNOTICE);
                    Instance<TutorialController>.instance.hideTutorial(4f);
                    isShowCloseDoor = true;
                }
            }
        }

        refreshButton();
        Instance<AudioController>.instance.play(AudioType.CHANGE_CAMERA_MONITOR);
    }

    public void toPreLocation()
    {
        // Camera 11 is the default when no camera has been chosen yet.
        if (preCameraPos == 0)
        {
            clickCamera(11);
            return;
        }
        if (preCameraPos == 9 && Instance<MonsterController>.instance.rabbit.isAttackForLift == false)
        {
            Instance<AudioController>.instance.play(AudioType.RAIDO);
        }
        clickCamera(preCameraPos);
    }
    #endregion
}
