using UnityEngine;

/// <summary>
/// Asks to buy a prop of the shop for one ticket, or to leave the night for the main menu.
/// </summary>
public class UIBuyPropDialog : UIBase {

	public UIBuyPropDialogGetter uiGetter;

	public static UIBuyPropDialog instance;

	int index;
	bool isExit;

	public void Awake()
	{
		instance = this;
	}

	protected override void internalCreateUI()
	{
		GameObject go = creator.createUI(transform, prefabName);
		if(go != null)
		{
			uiGetter = go.GetComponent<UIBuyPropDialogGetter>();
		}
	}

	protected override MonoBehaviour internalGetUIGetter()
	{
		return uiGetter;
	}

	/// <summary>
	/// index 0 to 6 is UIPause.propertyOrderInShop[index]; 7 with isExit asks to leave.
	/// </summary>
	public void setText(int index, bool isExit)
	{
		this.index = index;
		this.isExit = isExit;
		if(isExit)
		{
			uiGetter.textContent.text = "Leave the night for the main menu?";
		}
		else
		{
			uiGetter.textContent.text = "Buy one " + UIPause.propertyOrderInShop[index] + " for 1 ticket?";
		}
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
			if(isExit)
			{
				UIPause.instance.clickToMainScene();
				return;
			}
			if(Platform.getTicketCount() < 1)
			{
				uiGetter.textContent.text = "Not enough tickets";
				return;
			}
			Property property = UIPause.propertyOrderInShop[index];
			Platform.addTicketCount(-1);
			Instance<GameStateController>.instance.ojPropList[(int)property].setPropVisible();
			GameData.saveAllData();
			Platform.flurryEventPropsBuy((int)property);
			Instance<UISwitcher>.instance.backToLastUI();
		}
	}
}
