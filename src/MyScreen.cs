/*
 * Holds screen-wide factors that init computes once. These are the scale from an 800×480 layout to
 * the real screen (1600×960 gives 2,2), its inverses, one over each screen dimension, and a
 * quality level.
 */
using UnityEngine;

public class MyScreen
{
    public static Vector2 screenScale;
    public static bool isInit = false;
    public static float inverseWidth;
    public static float inverseHeight;
    public static float inverseScreenScaleX;
    public static float inverseScreenScaleY;
    public static QualityLevel qualityLevel;

    public static void init()
    {
        if (isInit)
        {
            return;
        }
        screenScale.x = Screen.width / 800f;
        screenScale.y = Screen.height / 480f;

        inverseWidth = 1f / Screen.width;
        inverseHeight = 1f / Screen.height;
        inverseScreenScaleX = 800 / (float)Screen.width;
        inverseScreenScaleY = 480 / (float)Screen.height;

        // After this, later calls return at once even if the screen size changes.
        isInit = true;

        calcQualityLevel();
    }

    //
    // 对于折扇这种使用800X480分辨率的产品来说，在编辑器上开发时，dpi是200
    //
    /// @fn	public static float getDpi()
    /// @brief	Gets the dpi.
    /// @return	The dpi. 
    public static float getDpi()
    {
        var dpi = Screen.dpi;
        // Outside Android a fixed 200 is returned.
        if (Application.platform != RuntimePlatform.Android)
        {
            dpi = 200f;
        }
        return dpi;
    }

    private static void calcQualityLevel()
    {
        int screenW = Screen.width;
        int screenH = Screen.height;

        // The level follows the longer side: below 700 is LOW, below 1024 is MIDDLE, and anything
        // else is HIGH, so 1280×720 is HIGH.
        int screenMax = screenW > screenH ? screenW : screenH;

        if (screenMax < 700)
        {
            qualityLevel = QualityLevel.LOW;
        }
        else if (screenMax < 1024)
        {
            qualityLevel = QualityLevel.MIDDLE;
        }
        else
        {
            qualityLevel = QualityLevel.HIGH;
        }
    }
}
