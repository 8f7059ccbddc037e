using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A screen built from the view asset named prefabName. The view is made at Start when isLoadAtStart,
/// else at its first show, and is destroyed again on hide when isLoadAtStart is false. The screen's
/// own object is active only while it shows.
/// </summary>
public class UIBase : MonoBehaviour
{
	public string prefabName;
	public bool isLoadAtStart = true;
	public float uiDepth;

	protected UICreator creator = new UICreator();
	protected List<MyButton> allButtons = new List<MyButton>();

	protected void Start()
	{
		if (internalGetUIGetter() == null)
		{
			if (isLoadAtStart)
			{
				createUI();
			}
			gameObject.active = false;
		}
	}

	private void createUI()
	{
		internalCreateUI();
		MonoBehaviour uiGetter = internalGetUIGetter();
		if (uiGetter == null)
		{
			return;
		}
		uiGetter.transform.position += new Vector3(0, 0, uiDepth);
		UIWidget[] widgets = uiGetter.GetComponentsInChildren<UIWidget>(true);
		foreach (UIWidget widget in widgets)
		{
			widget.init();
		}
		foreach (UIWidget widget in widgets)
		{
			widget.postInit();
		}
		allButtons.Clear();
		foreach (MyButton bt in uiGetter.GetComponentsInChildren<MyButton>(true))
		{
			allButtons.Add(bt);
			bt.registerButtonDownEvent(onButtonDown);
			bt.registerButtonClickEvent(onButtonClick);
		}
		uiGetter.gameObject.SetActiveRecursively(false);
	}

	protected virtual void internalCreateUI()
	{
	}

	protected virtual MonoBehaviour internalGetUIGetter()
	{
		return null;
	}

	protected virtual void internalSetUIGetterNull()
	{
	}

	public virtual void show()
	{
		gameObject.active = true;
		if (internalGetUIGetter() == null)
		{
			createUI();
		}
		MonoBehaviour uiGetter = internalGetUIGetter();
		if (uiGetter != null)
		{
			uiGetter.gameObject.SetActiveRecursively(true);
		}
	}

	public virtual void hide()
	{
		gameObject.active = false;
		MonoBehaviour uiGetter = internalGetUIGetter();
		if (uiGetter == null)
		{
			return;
		}
		foreach (UIWidget widget in uiGetter.GetComponentsInChildren<UIWidget>(true))
		{
			widget.onHide();
		}
		uiGetter.gameObject.SetActiveRecursively(false);
		if (!isLoadAtStart)
		{
			Destroy(uiGetter.gameObject);
			allButtons.Clear();
			internalSetUIGetterNull();
		}
	}

	public virtual void onButtonClick(MyButton bt)
	{
	}

	public virtual void onButtonDown(MyButton bt)
	{
	}
}
