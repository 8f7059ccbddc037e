/*
 * Drives a horizontal slider from a handle button and a progress image. Pressing the handle starts
 * a slide; Update then feeds horizontal finger or mouse movement into currentProgress, and
 * refreshView moves the handle and stretches the image to match. postInit must run before sliding,
 * since it derives the track's start and length from the image. The start, update and end
 * callbacks receive the progress as a value from 0 to 1.
 */
using UnityEngine;

/// @class	MySlider
/// @brief	My slider. Sliding control. 
public class MySlider : UIWidget
{
    // 开始slide事件
    public delegate void SliderEvent( MySlider slider, float factor );
    public SliderEvent onSlideStart;
    public SliderEvent onSlideUpdate;
    public SliderEvent onSlideEnd;

    /// @property	public MyButton btHolder
    /// @brief	The button holder.
    public MyButton btHolder;

    /// @property	public MyImage imgProgress
    /// @brief	The progress image. 
    public MyImage imgProgress;

    /// @property	public float currentProgress
    /// @brief	The current progress. 
    public float currentProgress;
    public bool isSliding;
    public Vector2 startSlidePos;        // 最长区域起始位置
    public float maxSlideWidth;          // 最长区域

    public Vector3 preMousePos;

    /// @fn	private void Start()
    /// @brief	Starts this instance. 
    private void Start()
    {
        // A slide starts from the handle's down event, which fires only on a change from Normal to
        // Pressed.
        btHolder.registerButtonDownEvent( onButtonDown );
    }

    // 初始化slider
    public override void postInit()
    {
        startSlidePos = imgProgress.transform.position;
        var pixelInset = imgProgress.guiTexture.pixelInset;
        // startSlidePos is the left edge and vertical middle of the image, in screen fractions.
        // maxSlideWidth is its width as a fraction, so 400 px on an 800 px screen gives 0.5. Both
        // are read from the current inset, which refreshView later shrinks, so postInit needs the
        // image at full width.
        startSlidePos += new Vector2( pixelInset.x * MyScreen.inverseWidth, pixelInset.height * 0.5f * MyScreen.inverseHeight + pixelInset.y * MyScreen.inverseHeight );
        maxSlideWidth = pixelInset.width * MyScreen.inverseWidth;
    }

    // 检测拖动
    private void Update()
    {
        if ( !isSliding ) {
            return;
        }

        if ( Application.platform == RuntimePlatform.Android ) {
            if ( Input.touchCount > 0 ) {
                Touch touch = Input.GetTouch( 0 );
                if ( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled ) {
                    onInternalEndSlide();
                } else if( touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary )
                {
                    // Only the first touch's horizontal movement is used, converted to a screen
                    // fraction; losing every touch also ends the slide.
                    onInternalUpdateSlide( touch.deltaPosition.x * MyScreen.inverseWidth );
                }
            }
            else {
                onInternalEndSlide();
            }
        }
        else {
            if ( Input.GetMouseButton( 0 ) ) {
                // preMousePos makes each frame add only the movement since the previous frame.
                onInternalUpdateSlide( ( Input.mousePosition - preMousePos ).x * MyScreen.inverseWidth );
                preMousePos = Input.mousePosition;
            }
            if ( Input.GetMouseButtonUp( 0 ) ) {
                onInternalEndSlide();
            }
        }
    }

    public void setProgress( float factor ) {
        currentProgress = Mathf.Clamp01( factor );
        refreshView();
    }

    private void refreshView() {
        Vector2 pos = startSlidePos + new Vector2( currentProgress * maxSlideWidth, 0 );
        btHolder.transform.position = new Vector3( pos.x, pos.y, btHolder.transform.position.z );

        // The image width in pixels is track fraction × progress × screen width, for example 0.5 ×
        // 0.5 × 800 = 200 px.
        imgProgress.guiTexture.pixelInset = new Rect( imgProgress.guiTexture.pixelInset.x, imgProgress.guiTexture.pixelInset.y, maxSlideWidth * currentProgress * Screen.width, imgProgress.guiTexture.pixelInset.height );
    }

    private void onButtonDown( MyButton bt )
    {
        if ( bt == btHolder ) {
            onInternalStartSlide();
        }
    }

    private void onInternalStartSlide() {
        isSliding = true;
        // The handle's ignore flag stays set for the whole slide; resetState clears it when the
        // slide ends.
        btHolder.isIgnoreInput = true;
        if ( onSlideStart != null ) {
            onSlideStart( this, currentProgress );
        }
        preMousePos = Input.mousePosition;
    }

    private void onInternalUpdateSlide( float deltaPos ) {
        // Progress moves by the drag divided by the track length. For example, 40 px on an 800 px
        // screen over a 0.5 track adds 0.1, and the result is clamped to 0..1.
        currentProgress += deltaPos / maxSlideWidth;
        currentProgress = Mathf.Clamp01( currentProgress );
        refreshView();
        if ( onSlideUpdate != null ) {
            onSlideUpdate( this, currentProgress );
        }
    }

    private void onInternalEndSlide() {
        isSliding = false;
        btHolder.resetState();
        // Runs after resetState and fires the handle's up event if it is still pressed.
        btHolder.setState( ButtonState.Normal );
        if ( onSlideEnd != null ) {
            onSlideEnd( this, currentProgress );
        }
    }
}
