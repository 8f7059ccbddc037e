/*
 * Gives UIBuyPropDialog its view's message text and OK and Cancel buttons.
 */
using UnityEngine;

public class UIBuyPropDialogGetter : MonoBehaviour {

	public MyText textContent;
	public MyButton btnOK;
	public MyButton btnCancel;
}
