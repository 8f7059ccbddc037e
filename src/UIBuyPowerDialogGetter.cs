/*
 * Holds the dialog view's message text and its OK and Cancel buttons.
 */
using UnityEngine;

public class UIBuyPowerDialogGetter : MonoBehaviour {

	public MyText textContent;
	public MyButton btnOK;
	public MyButton btnCancel;
}
