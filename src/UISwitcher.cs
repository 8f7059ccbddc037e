using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The stack of screens: only the top one is shown.
/// </summary>
public class UISwitcher : Instance<UISwitcher>
{
	List<UIBase> uiStack = new List<UIBase>();

	public void changeUI(UIBase ui)
	{
		if (uiStack.Count > 0)
		{
			uiStack[uiStack.Count - 1].hide();
		}
		uiStack.Add(ui);
		ui.show();
	}

	public void backToLastUI()
	{
		if (uiStack.Count == 0)
		{
			return;
		}
		uiStack[uiStack.Count - 1].hide();
		uiStack.RemoveAt(uiStack.Count - 1);
		if (uiStack.Count > 0)
		{
			uiStack[uiStack.Count - 1].show();
		}
	}

	/// <summary>
	/// The top screen, or with isTop false the one below it; null when there is none.
	/// </summary>
	public UIBase getCurrentUI(bool isTop)
	{
		int index = isTop ? uiStack.Count - 1 : uiStack.Count - 2;
		return index >= 0 ? uiStack[index] : null;
	}
}
