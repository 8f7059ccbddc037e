/*
 * Holds the two dialog buttons that UIRateDialog compares clicks against.
 */
using UnityEngine;

public class UIRateDialogGetter : MonoBehaviour {

	public MyButton btnBack;
	public MyButton btnRate;
}
