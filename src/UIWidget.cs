using UnityEngine;

/// <summary>
/// Base of the GUI widgets; UIBase calls init then postInit on every widget of a new view.
/// </summary>
public class UIWidget : MonoBehaviour
{
	public bool isIgnoreInput;

	public bool ignoreInput()
	{
		return isIgnoreInput;
	}

	public virtual void init()
	{
	}

	public virtual void postInit()
	{
	}

	public virtual void onHide()
	{
	}

	public virtual Vector3 getCenterPos()
	{
		return transform.position;
	}

	public void show()
	{
		gameObject.SetActiveRecursively(true);
	}

	public void hide()
	{
		onHide();
		gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Scales a design-pixel inset to the screen, as MyImage.toNormalScale does.
	/// </summary>
	public void textureAdaptScale(GUITexture texture)
	{
		MyScreen.init();
		Rect inset = texture.pixelInset;
		texture.pixelInset = new Rect(inset.x * MyScreen.screenScale.x, inset.y * MyScreen.screenScale.y, inset.width * MyScreen.screenScale.x, inset.height * MyScreen.screenScale.y);
	}

	/// <summary>
	/// Position plus the inset centre, both as fractions of the screen.
	/// </summary>
	public Vector3 getGUITextureCenterPos(GUITexture texture)
	{
		Rect inset = texture.pixelInset;
		return texture.transform.position + new Vector3((inset.x + inset.width * 0.5f) / Screen.width, (inset.y + inset.height * 0.5f) / Screen.height, 0);
	}
}
