/*
 * A singleton dialog built from a prefab, like the other UIBase screens. Back returns to the
 * previous UI; Rate also returns, then calls Platform.rate. internalSetUIGetterNull drops the
 * cached getter.
 */
using UnityEngine;

public class UIRateDialog : UIBase {

	public UIRateDialogGetter uiGetter;

	public static UIRateDialog instance;

	public void Awake()
	{
		if(instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
			return;
		}

		instance = this;
	}

	public void OnDestroy()
	{
		if(instance == this)
		{
			instance = null;
		}
	}

	protected override void internalCreateUI()
	{
		GameObject go = creator.createUI(transform, prefabName);
		if(go != null)
		{
			uiGetter = go.GetComponent<UIRateDialogGetter>();
		}	
	}
	
	protected override MonoBehaviour internalGetUIGetter()
	{
		return uiGetter;
	}

	protected override void internalSetUIGetterNull()
	{
		uiGetter = null;
	}

	public override void onButtonClick(MyButton bt)
	{
		base.onButtonClick(bt);

		if(bt == uiGetter.btnBack)
		{
			Instance<UISwitcher>.instance.backToLastUI();
		}
		else if(bt == uiGetter.btnRate)
		{
			// The dialog is left before the platform rating request is made.
			Instance<UISwitcher>.instance.backToLastUI();
			Platform.rate();
		}
	}
}
