/*
 * Turns a GUITexture into a pressable button. Each frame Update reads touches on Android, or the
 * left mouse button elsewhere, and hit-tests them against the texture's pixel rectangle. It then
 * drives setState, which changes the look according to activedType and fires the registered down,
 * up, click and drag callbacks. On Android with isMultiTouch, a button claims one finger through
 * the shared TouchHelper, so other buttons skip that finger until it is released. isTouchEnter,
 * isDraging, temPos and fingerId carry one press from its start to its release, and init snapshots
 * the normal look before the first state change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//
// Button，可设置按下，弹起状态下不同纹理、Scale、Color
//
public class MyButton : UIWidget
{
    public delegate void ButtonEvent(MyButton bt);

    public ButtonActivedType activedType = ButtonActivedType.ChangeTexture;        // 激活类型

    //激活状态的scale，如果是主界面Button稍微放大，如果是折扇Button缩小
    public Vector3 activedScale = new Vector3(0.01f, 0.01f, 0);                     
    public Color32 activedColor = new Color32(64, 64, 64, 128);                     // 按下颜色
    public Color32 normalColor = new Color32(128, 128, 128, 128);                   // 普通颜色
    private Texture normalTexture;                                                  // 普通纹理
    public Texture secondTexture;                                                   // 第二个texture
    public Texture thirdTexture;                                                    // 第三个texture
    public Texture activatedTexture;                                                // 按下纹理
    private Vector3 normalScale = Vector3.zero;                                     // 按钮普通scale
    public bool isPressSound = true;                                               // 点击按钮时有无按键声音
    /// <summary>
    /// Added to the inset's y to build activatedPixelInset, which is shown while pressed unless a
    /// second or third texture is set.
    /// </summary>
    public float offset;

    public bool isClick;                                                            // 点击
    public bool isTouchEnter;                                                       // touchpad2.0进入按钮检测区域
    public bool isMultiTouch;                                                       // multi touch 
    private bool isDraging;                                                         // dragPosition是否有效
    public Vector2 dragPos;                                                         // 拖动时最后一次手指位置

    [HideInInspector]
    private int fingerId = -1;
    private Rect normalPixelInset;
    private Rect activatedPixelInset;
    private bool isInit;

    /// <summary>
    /// Each component is a fraction of the inset's width or height, and half of it is added on each
    /// side of the hit rectangle. For example, x = 0.2 on a 100 px wide button widens it by 10 px
    /// to the left and to the right.
    /// </summary>
    public Vector2 touchRectExpand = Vector2.zero;                                                // 左右Expand
    public ButtonState state = ButtonState.Normal;
    /// <summary>
    /// Each callback list is created on its first registration, so it stays null until something
    /// registers for it.
    /// </summary>
    private List<ButtonEvent> onButtonDownList;
    private List<ButtonEvent> onButtonUpList;
    private List<ButtonEvent> onButtonClickList;
    private List<ButtonEvent> onButtonDragStartList;
    private List<ButtonEvent> onButtonDragEndList;
    private List<ButtonEvent> onButtonDragCancelList;


    public int getFingerId() {
        return fingerId;
    }

    /// <summary>
    /// When set, transform.position is read as a fraction of this camera's viewport rather than of
    /// the whole screen. A click then also requires that the button has not moved since the press.
    /// </summary>
    public Camera renderCamera;
    // 这个实现并不好，暂时先这样解决，就是强制将该按钮的下一次点击冲掉，以便外面的界面能来更改
    public bool isDisableChangeFace;        // 是否禁止改变按键，直到离开此界面，或者再次处于按下状态
    // Button所在的camera id
    public int cameraID;
    
    /// <summary>
    /// transform.position captured when a press starts and compared on release.
    /// </summary>
    private Vector3 temPos;

    /// <summary>
    /// Clears the ignore flag and drops any held finger, but leaves state unchanged; MySlider calls
    /// this when a slide ends.
    /// </summary>
    public void resetState()
    {
        isIgnoreInput = false;
        releaseTouch();
        isTouchEnter = false;
    }

    public void resetToNormal()
    {

    }

    // 当Button处于按下状态，切换了界面的时候，重置button状态到normal
    public override void onHide()
    {
        // Going from Pressed to Normal here also fires the up callbacks.
        if (state == ButtonState.Pressed)
        {
            setState(ButtonState.Normal);
        }
        
        isTouchEnter = false;
        releaseTouch();
    }

    /// <summary>
    /// Frees any previously held finger before taking the new one, so a button locks at most one
    /// finger at a time.
    /// </summary>
    private void lockTouch(int _fingerId) {
        if ( fingerId != -1 && Instance<TouchHelper>.instance != null ) {
            Instance<TouchHelper>.instance.releaseTouch( fingerId );
        }
        fingerId = _fingerId;
        if ( Instance<TouchHelper>.instance != null ) {
            Instance<TouchHelper>.instance.lockTouch( fingerId );
        }
    }

    private void releaseTouch() {
        if ( fingerId != -1 && Instance<TouchHelper>.instance != null ) {
            Instance<TouchHelper>.instance.releaseTouch( fingerId );
        }
        fingerId = -1;
    }

    private bool isTouchLocked( int id ) {
        // Without a TouchHelper, no finger counts as locked.
        if ( Instance<TouchHelper>.instance == null ) {
            return false;
        }
        return Instance<TouchHelper>.instance.isTouchLocked( id );
    }

    /// <summary>
    /// Nothing is read this frame while ignoreInput() reports true or the button is disabled.
    /// </summary>
    void Update() {
        //跳过更新
        if (ignoreInput()) {
            return;
        }
        if (state == ButtonState.Disable) {
            return;
        }

        if (Application.platform == RuntimePlatform.Android) {
            if (Input.touchCount > 0) {
                // Without isMultiTouch only the first touch is examined, and no finger is locked.
                if (!isMultiTouch) {
                    touchBehaviour(Input.GetTouch(0));
                } else {
                    bool findTouch = false;
                    for (int i = 0; i < Input.touchCount; ++i) {
                        Touch t = Input.GetTouch(i);
                        if (t.fingerId > 10) { // 忽略mutitoch的手指模拟
                            continue;
                        }
                        // 如果是第一次，那么从所有触摸中找到自己的触摸
                        if (fingerId == -1) {
                            // Fingers locked by another button are skipped. The first touch for
                            // which touchBehaviour returns true, such as a Began inside the
                            // rectangle, becomes this button's finger.
                            if (!isTouchLocked(t.fingerId)) {
                                if (touchBehaviour(t)) {
                                    findTouch = true;
                                    break;
                                }
                            }
                        } else {
                            // 如果不是第一次，将所有触摸的Finger与自己的Finger比较，使得自己的Finger不会被其他Button截取
                            if (Input.GetTouch(i).fingerId == fingerId) {
                                // Once a finger is held, only that touch is processed; if
                                // touchBehaviour rejects it, the press is dropped back to Normal.
                                if (touchBehaviour(t)) {
                                    findTouch = true;
                                } else {
                                    // 可能不是触摸事件
                                    setState(ButtonState.Normal);
                                    isTouchEnter = false;
                                }

                                break;
                            }
                        }
                    }
                    // Reached when no touch was claimed, or when the held finger is gone or was
                    // rejected; the lock is then dropped.
                    if (!findTouch) {
                        releaseTouch();
                    }
                }
            }
        } else {
            updateWindowsInput();
        }
    }

    public void registerButtonDownEvent(ButtonEvent buttonEvent) {
        if (onButtonDownList == null) {
            onButtonDownList = new List<ButtonEvent>();
        }
        // Null handlers and handlers already in the list are ignored, so registering twice still
        // calls the handler once.
        registerButtonEventImp(onButtonDownList, buttonEvent);
    }

    public void registerButtonUpEvent(ButtonEvent buttonEvent) {
        if (onButtonUpList == null) {
            onButtonUpList = new List<ButtonEvent>();
        }
        registerButtonEventImp(onButtonUpList, buttonEvent);
    }

    public void registerButtonClickEvent(ButtonEvent buttonEvent) {
        if (onButtonClickList == null) {
            onButtonClickList = new List<ButtonEvent>();
        }
        registerButtonEventImp(onButtonClickList, buttonEvent);
    }

    /// <summary>
    /// Returns null until a click handler has been registered.
    /// </summary>
    public List<ButtonEvent> getButtonClickEventList() {
        return onButtonClickList;
    }

    public void removeButtonClickEvent(ButtonEvent buttonEvent) {
        if (onButtonClickList != null) {
            removeButtonEventImp(onButtonClickList, buttonEvent);
        }
    }

    public void registerButtonDragStartEvent(ButtonEvent buttonEvent) {
        if (onButtonDragStartList == null) {
            onButtonDragStartList = new List<ButtonEvent>();
        }
        registerButtonEventImp(onButtonDragStartList, buttonEvent);
    }

    public void registerButtonDragEndEvent(ButtonEvent buttonEvent) {
        if (onButtonDragEndList == null) {
            onButtonDragEndList = new List<ButtonEvent>();
        }
        registerButtonEventImp(onButtonDragEndList, buttonEvent);
    }

    public void registerButtonDragCancelEvent(ButtonEvent buttonEvent) {
        if (onButtonDragCancelList == null) {
            onButtonDragCancelList = new List<ButtonEvent>();
        }
        registerButtonEventImp(onButtonDragCancelList, buttonEvent);
    }

    private void registerButtonEventImp(List<ButtonEvent> eventList, ButtonEvent buttonEvent) {
        if (buttonEvent != null && !eventList.Contains(buttonEvent)) {
            eventList.Add(buttonEvent);
        }
    }

    private void removeButtonEventImp(List<ButtonEvent> eventList, ButtonEvent buttonEvent) {
        if (buttonEvent != null) {
            eventList.Remove(buttonEvent);
        }
    }

    private void sendButtonEvent(List<ButtonEvent> eventList) {
        if (eventList != null) {
            // Count is read on every step, so a handler added during dispatch also runs in the
            // same pass.
            for (int i = 0; i < eventList.Count; ++i) {
                eventList[i](this);
            }
        }
    }

    public override void init()
    {
        // Runs only once. setState calls it first, so the normal texture, inset and scale are
        // captured before any state change alters them. The inset is read after textureAdaptScale.
        // activatedPixelInset is the same rectangle with offset added to y, so y 20 with offset 3
        // gives 23.
        if (!isInit)
        {
            if (!guiTexture)
            {
                Debug.LogError("you should add a GUITexture component to this object:" + gameObject.name);
            }
            textureAdaptScale(guiTexture);
            normalTexture = guiTexture.texture;
            normalPixelInset = guiTexture.pixelInset;
            normalScale = transform.localScale;
            activatedPixelInset = new Rect(normalPixelInset.x, normalPixelInset.y + offset, normalPixelInset.width, normalPixelInset.height);
            isInit = true;
        }
    }

    //
    // 切换焦点
    //
    public void changeTexture()
    {
        // Toggles between the normal and activated textures; any other current texture is left
        // unchanged.
        if(guiTexture.texture == normalTexture)
        {
            guiTexture.texture = activatedTexture;
        }
        else if(guiTexture.texture == activatedTexture)
        {
            guiTexture.texture = normalTexture;
        }
    }

    //
    // 焦点变为原来
    //
    public void changeToNormalTexture()
    {
        if(guiTexture.texture == normalTexture)
        {
            return;
        }
        guiTexture.texture = normalTexture;
    }

    // 切换为激活状态的texture
    public void changeToActiveTexture()
    {
        guiTexture.texture = activatedTexture;
        // normalTexture is overwritten, so from then on setNormal also shows the activated
        // texture.
        normalTexture = activatedTexture;
    }

    public void changeToSecondTexture()
    {
        if (guiTexture.texture == secondTexture)
        {
            return;
        }
        guiTexture.texture = secondTexture;
    }

    public void changeToThirdTexture()
    {
        if (guiTexture.texture == thirdTexture)
        {
            return;
        }
        guiTexture.texture = thirdTexture;
    }

    public void setAlpha(float alpha)
    {
        guiTexture.color = MathHelper.setAlpha(guiTexture.color, alpha);
    }

    //
    // 焦点状态
    //
    public void setState( ButtonState newState )
    {
        init();
        // Setting the current state again does nothing, so the per-frame setState calls during a
        // drag repeat no callbacks and no sounds.
        if ( state == newState ) {
            return;
        }

        ButtonState oldState = state;

        switch( newState )
        {
            case ButtonState.Normal:
            {
                setNormal();
                // Up fires only when leaving Pressed, so Disable to Normal sends nothing.
                if ( oldState == ButtonState.Pressed ) {
                    sendButtonEvent( onButtonUpList );
                }
                break;
            }
            case ButtonState.Pressed:
            {
                setActived(true);
                // Down fires only from Normal. Going from Disable to Pressed still changes the
                // look and plays the sound, but sends no down event.
                if ( oldState == ButtonState.Normal ) {
                    sendButtonEvent( onButtonDownList );
                }
                break;
            }
            case ButtonState.Disable:
            {
                // Disabling ends any press in progress, frees the held finger and clears isClick,
                // which nothing else in this class resets.
                isTouchEnter = false;
                releaseTouch();
                setDisable();
                isClick = false;
                break;
            }
        }

        // state is written after the callbacks, so handlers still see the old state.
        state = newState;
    }

    /// 正常状态
    public void setNormal()
    {
        // None leaves the look untouched. For every other type, including Animated after its
        // animation is stopped, scale and color are reset. Texture and inset are reset only when
        // neither secondTexture nor thirdTexture is set, so buttons using those keep the texture
        // chosen for them.
        if (activedType == ButtonActivedType.None)
        {
            return;
        }
        else if (activedType == ButtonActivedType.Animated)
        {
            if (animation != null)
            {
                animation.Stop();
            }
        }
        {
            if (secondTexture == null && thirdTexture == null)
                guiTexture.texture = normalTexture;
        }
        transform.localScale = normalScale;
        guiTexture.color = normalColor;
        if (secondTexture == null && thirdTexture == null)
        {
            guiTexture.pixelInset = normalPixelInset;
        }
    }

    public void setActived( bool isPlaySound )
    {
        // The click sound plays only when isPressSound and isPlaySound are both true; setState
        // always passes true.
        if ( isPressSound )
        {
            if (isPlaySound)
            {
                Instance<AudioController>.instance.play(AudioType.CLICK_BUTTON);
            }
        }

        // Each type changes a single property, and setNormal restores it. None and Animated return
        // before the inset is moved.
        switch(activedType)
        {
            case ButtonActivedType.None:
                return;
            case ButtonActivedType.ChangeTexture:
                guiTexture.texture = activatedTexture;
                break;
            case ButtonActivedType.ChangeScale:
                transform.localScale = activedScale;
                break;
            case ButtonActivedType.ChangeColor:
                guiTexture.color = activedColor;
                break;
            case ButtonActivedType.Animated:
                if(animation != null)
                {
                    animation.Play();
                }
                return;
        }
        if ( secondTexture == null && thirdTexture == null ) {
            guiTexture.pixelInset = activatedPixelInset;
        }
    }

    /// 禁用状态
    private void setDisable()
    {
        // The disabled look reuses the pressed color.
        guiTexture.color = activedColor;
    }

    /// <summary>
    /// Returns false for a touch this button does not handle: a Began outside the rectangle, or a
    /// later phase with no press in progress. The multi-touch search in Update uses that result to
    /// pick its finger. Every other phase, including Stationary, returns true.
    /// </summary>
    private bool touchBehaviour( Touch touch ) {
        // 开始
        if ( touch.phase == TouchPhase.Began ) {
            if ( isPosIn( touch.position, renderCamera ) ) {
                isTouchEnter = true;
                lockTouch( touch.fingerId );
                isDraging = false;
                setState( ButtonState.Pressed );
                // Recorded so that the release can tell whether the button moved during the press.
                temPos = transform.position;
                return true;
            } else {
                return false;
            }
        } else {
            if ( !isTouchEnter ) {
                return false;
            }
        }

        // 拖拽
        if ( touch.phase == TouchPhase.Moved ) {
            // Moving back inside presses again, which fires down again, and sends drag-cancel if a
            // drag had started. Leaving sends drag-start once and returns to Normal, which fires
            // up.
            if ( isTouchEnter && isPosIn( touch.position, renderCamera ) ) {
                setState( ButtonState.Pressed );
                if ( isDraging ) {
                    isDraging = false;
                    sendButtonEvent( onButtonDragCancelList );
                }
            } else {
                if ( isTouchEnter && !isDraging ) {
                    isDraging = true;
                    sendButtonEvent( onButtonDragStartList );
                }
                setState( ButtonState.Normal );
            }

            // dragPos is updated only while the finger is outside the button.
            if ( isDraging ) {
                dragPos = touch.position;
            }
        }

        // 结束
        if ( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled ) {
            // Ended and Canceled are handled alike. The finger is freed and the button returns to
            // Normal, firing up if it was pressed, before choosing between click and drag-end.
            releaseTouch();
            setState( ButtonState.Normal );
            // A click needs the release inside the rectangle. With renderCamera set, the button
            // must also sit where it was at the press, so no click fires if its panel moved in
            // between. Releasing outside after a drag sends drag-end instead.
            if ( isTouchEnter && isPosIn( touch.position, renderCamera ) ) {
                isClick = true;
                if ( renderCamera != null ) {
                    if ( temPos == transform.position ) {
                        sendButtonEvent( onButtonClickList );
                    }
                } else {
                    sendButtonEvent( onButtonClickList );
                }
            } else if ( isTouchEnter && isDraging ) {
                sendButtonEvent( onButtonDragEndList );
            }
            isTouchEnter = false;
        }
        return true;
    }

    /// <summary>
    /// Mouse counterpart of touchBehaviour for non-Android platforms, following the same press,
    /// drag and release rules but locking no finger. On the frame the button goes up,
    /// GetMouseButton is false, so only the release branch runs.
    /// </summary>
    private void updateWindowsInput() {
        //按下
        if ( Input.GetMouseButtonDown( 0 ) && isPosIn( Input.mousePosition, renderCamera ) ) {
            setState( ButtonState.Pressed );
            isTouchEnter = true;
            isDraging = false;
            temPos = transform.position;
        }

        //拖拽
        if ( !isTouchEnter ) {
            // Holds and releases are ignored unless the press started on this button.
            return ;
        }

        //按下状态
        if ( Input.GetMouseButton( 0 ) ) {
            if ( isTouchEnter && isPosIn( Input.mousePosition, renderCamera ) ) {
                setState( ButtonState.Pressed );
                if ( isDraging ) {
                    isDraging = false;
                    sendButtonEvent( onButtonDragCancelList );
                }
            }
            else {
                if ( isTouchEnter ) {
                    if ( !isDraging ) {
                        isDraging = true;
                        sendButtonEvent( onButtonDragStartList );
                    }
                }
                setState( ButtonState.Normal );
            }

            if ( isDraging ) {
                dragPos = Input.mousePosition;
            }
        }
        // 松开
        if ( Input.GetMouseButtonUp( 0 ) ) {
            setState( ButtonState.Normal );
            if ( isTouchEnter && isPosIn( Input.mousePosition, renderCamera ) ) {
                isClick = true;
                if ( renderCamera != null ) {
                    if ( temPos == transform.position ) {
                        sendButtonEvent( onButtonClickList );
                    }
                } else {
                    sendButtonEvent( onButtonClickList );
                }
            } else if ( isTouchEnter && isDraging ) {
                sendButtonEvent( onButtonDragEndList );
            }
            isTouchEnter = false;
        }
    }

    public override Vector3 getCenterPos()
    {
        // Without a camera the shared helper's result is returned. Otherwise the position is
        // mapped into the camera rect, and the inset's offset plus half its size, divided by the
        // screen size, is added, giving screen fractions. For example, rect x 0.5, width 0.5 and
        // position x 0.2 give 0.6 before the inset term.
        if (renderCamera == null)
        {
            return getGUITextureCenterPos( guiTexture );
        }

        Vector3 pos = new Vector3( renderCamera.rect.x + transform.position.x * renderCamera.rect.width, renderCamera.rect.y + transform.position.y * renderCamera.rect.height, 0 );
        var xFactor = ( guiTexture.pixelInset.width * 0.5f + guiTexture.pixelInset.x ) / Screen.width;
        var yFactor = ( guiTexture.pixelInset.height * 0.5f + guiTexture.pixelInset.y ) / Screen.height;

        pos += new Vector3( xFactor, yFactor, 0 );

        return pos;
    }

    //
    // 点击区域判断
    //
    private bool isPosIn( Vector2 pos, Camera cam )
    {
        // Hit test in screen pixels against the normal inset, whatever the current pressed look.
        Vector3 btPos;
        if ( cam ) {
            // With a camera, a position outside the viewport range is never hit; x may go down to
            // -0.01.
            if ( transform.position.x < -0.01 || transform.position.x > 1.0f || transform.position.y < 0.0f || transform.position.y > 1.0f ) {
                return false;
            }
            btPos = new Vector3( cam.rect.x + transform.position.x * cam.rect.width, cam.rect.y + transform.position.y * cam.rect.height, 0 );
        } else {
            btPos = transform.position;
        }

        // Each edge is the position fraction times the screen size, plus the inset. At x 0.5 on an
        // 800 px screen with inset x -50 and width 100, the span is 350 to 450 px.
        var minX = btPos.x * Screen.width;
        var minY = btPos.y * Screen.height;
        float maxX;
        float maxY;

        // A negative width extends the inset to the left, so the two edges swap. At 400 px with
        // width -100 and inset x 0, the span is 300 to 400.
        if ( normalPixelInset.width > 0 ) {
            maxX = btPos.x * Screen.width + normalPixelInset.width;
        } else {
            maxX = minX;
            minX = btPos.x * Screen.width + normalPixelInset.width;
        }

        minX += normalPixelInset.x;
        maxX += normalPixelInset.x;

        if ( normalPixelInset.height > 0 ) {
            maxY = btPos.y * Screen.height + normalPixelInset.height;
        } else {
            maxY = minY;
            minY = btPos.y * Screen.height + normalPixelInset.height;
        }

        minY += normalPixelInset.y;
        maxY += normalPixelInset.y;

        // Expansion is added with Abs, so a negative factor widens the rectangle just as a
        // positive one does.
        if ( touchRectExpand != Vector2.zero ) {
            minX -= Mathf.Abs( touchRectExpand.x * normalPixelInset.width * 0.5f );
            maxX += Mathf.Abs( touchRectExpand.x * normalPixelInset.width * 0.5f );
            minY -= Mathf.Abs( touchRectExpand.y * normalPixelInset.height * 0.5f );
            maxY += Mathf.Abs( touchRectExpand.y * normalPixelInset.height * 0.5f );
        }

        // Edges are inclusive, so a touch exactly on the border counts as a hit.
        return (pos.x >= minX && pos.x <= maxX && pos.y >= minY && pos.y <= maxY);
    }
}
