/*
 * Dialog offering full computer power for one ticket: it builds its view through UIBase, and on OK
 * it spends a ticket, sets the battery to 100 and marks isBuyedPower before going back to the
 * previous screen.
 */
using UnityEngine;

/// <summary>
/// Offered when the computer has no power left: one ticket fills it up again, once a night.
/// </summary>
public class UIBuyPowerDialog : UIBase {

	public UIBuyPowerDialogGetter uiGetter;

	public static UIBuyPowerDialog instance;

	public static bool isBuyedPower;

	public void Awake()
	{
		instance = this;
	}

	protected override void internalCreateUI()
	{
		GameObject go = creator.createUI(transform, prefabName);
		if(go != null)
		{
			uiGetter = go.GetComponent<UIBuyPowerDialogGetter>();
		}
	}

	protected override MonoBehaviour internalGetUIGetter()
	{
		return uiGetter;
	}

	public override void show()
	{
		base.show();
		uiGetter.textContent.text = "Buy full power for 1 ticket?";
	}

	public override void onButtonClick(MyButton bt)
	{
		base.onButtonClick(bt);

		if(bt == uiGetter.btnCancel)
		{
			Instance<UISwitcher>.instance.backToLastUI();
		}
		else if(bt == uiGetter.btnOK)
		{
			// With no ticket the dialog stays open and only changes its text, so the player can
			// still cancel.
			if(Platform.getTicketCount() < 1)
			{
				uiGetter.textContent.text = "Not enough tickets";
				return;
			}
			Platform.addTicketCount(-1);
			Instance<TimeController>.instance.batteryNum_Computer = 100;
			isBuyedPower = true;
			Instance<UISwitcher>.instance.backToLastUI();
		}
	}
}
