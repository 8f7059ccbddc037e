using UnityEngine;

public class MyImage : UIWidget
{
    private bool isInit;

    private Texture originTexture = null;
    public Texture secondTexture = null;
    public Texture thirdTexture = null;

    /// <summary>
    /// Initialising in Awake captures the origin texture before other scripts swap it.
    /// </summary>
    private void Awake()
    {
        init();
    }

    public override void init()
    {
        if(isInit)
        {
            return;
        }
        isInit = true;

        // The inset is scaled once, before the origin texture is captured. Calling toNormalScale
        // again scales it again.
        toNormalScale();

        originTexture = guiTexture.texture;
    }

    public void toNormalScale()
    {
        MyScreen.init();

        // Design values are multiplied up. For example, an inset width of 100 on a 1600x960 screen
        // becomes 100 * 2 = 200.
        var x = guiTexture.pixelInset.x * MyScreen.screenScale.x;
        var y = guiTexture.pixelInset.y * MyScreen.screenScale.y;
        var width = guiTexture.pixelInset.width * MyScreen.screenScale.x;
        var height = guiTexture.pixelInset.height * MyScreen.screenScale.y;
            
        guiTexture.pixelInset = new Rect( x, y, width, height );
    }

    public override Vector3 getCenterPos()
    {
        return getGUITextureCenterPos( guiTexture );
    }

    /// @fn	public void setTexture( Texture t )
    /// @brief	Sets a texture.

    /// @param	t	The Textrue.
    public void setTexture( Texture t )
    {
        guiTexture.texture = t;
    }

    /// @fn	public void changeToSecondTexture()
    /// @brief	Change to second texture.
    public void changeToSecondTexture()
    {
        // If secondTexture is unset, the picture is cleared.
        if(guiTexture.texture == secondTexture)
        {
            return;
        }
        guiTexture.texture = secondTexture;
    }

    /// @fn	public void changeToThirdTexture()
    /// @brief	Change to third texture. 
    public void changeToThirdTexture()
    {
        if (guiTexture.texture == thirdTexture)
        {
            return;
        }
        guiTexture.texture = thirdTexture;
    }

    /// @fn	public void changeToOriginTexture()
    /// @brief	Change to origin texture. 
    public void changeToOriginTexture()
    {
        if (guiTexture.texture == originTexture)
        {
            return;
        }
        guiTexture.texture = originTexture;
    }

    /// @fn	public bool isOriginTexture()
    /// @brief	Determines if we can origin texture.

    /// @return	true if origin texture, false if not. 
    public bool isOriginTexture()
    {
        return guiTexture.texture == originTexture;
    }

    /// @fn	public bool isSecondTexture()
    /// @brief	Determines if we can second texture.

    /// @return	true if second texture, false if not.
    public bool isSecondTexture()
    {
        return guiTexture.texture == secondTexture;
    }

    /// @fn	public bool isThirdTexture()
    /// @brief	Determines if we can third texture.

    /// @return	true if third texture, false if not.
    public bool isThirdTexture()
    {
        return guiTexture.texture == thirdTexture;
    }
}
