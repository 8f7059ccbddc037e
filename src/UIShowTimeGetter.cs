/*
 * Gives UIShowTime the text where it writes the night number.
 */
using UnityEngine;

public class UIShowTimeGetter : MonoBehaviour {

	public MyText textNight;
}
