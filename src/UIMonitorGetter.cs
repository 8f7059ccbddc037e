/*
 * Holds the monitor prefab's buttons, images and objects for UIMonitor; btnCameras is indexed by
 * camera id minus one, so camera 9's button sits at index 8.
 */
using UnityEngine;

public class UIMonitorGetter : MonoBehaviour
{
    public MyButton[] btnCameras;

    public MyButton btnBack;

    public MyButton btnGalleryLight17;

    public MyButton btnGalleryLight19;

    public MyButton btnLift;

    public MyImage imgSnowFlake_1;

    public MyImage imgSnowFlake_2;

    public MyImage imgSnowFlake_3;

    public MyImage[] imgBgs;

    public MyImage imgBatteryBg;

    public MyImage imgProgress;

    public MyImage imgBattery;

    public MyImage[] imgDots;

    public MyImage imgUserPos;

    public GameObject imgPhoneBg;

    public GameObject ojProgress;
}
