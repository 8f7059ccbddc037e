/*
 * Text widget whose text property reads and writes its guiText directly.
 */
using UnityEngine;

public class MyText : UIWidget
{
	public string text
	{
		get { return guiText.text; }
		set { guiText.text = value; }
	}
}
