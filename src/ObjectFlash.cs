/*
 * Pulses a group of renderers between their material color and black. Awake gives them a copy of
 * the first renderer's shared material and starts flashing, Update lerps that copy's color every
 * frame, and onEndFlash restores the original material.
 */
using UnityEngine;

public class ObjectFlash : MonoBehaviour
{
	public Renderer[] flashRenders;
	private Material flashMat;
	private Material sharedMat;

	private bool isFlashing=false;

	private float flashAllTime=0.0f;
 
	public float flashRate=0.8f;
	private Color orginColor;
	private Color flashColor = Color.black;

	void Awake()
	{
		sharedMat=flashRenders[0].sharedMaterial;
		flashMat = new Material(sharedMat);
		flashMat.name = sharedMat.name + "_m_clone";
		orginColor=flashMat.color;
		startFlash ();
	}

	void Update()
	{
		if (isFlashing) 
		{
			flashAllTime+=Time.deltaTime;
			// PingPong keeps t between 0 and flashRate, so the default 0.8 never reaches full
			// black; at 1.0 s elapsed, t is 0.6.
			flashMat.color=Color.Lerp(orginColor,flashColor,Mathf.PingPong(flashAllTime,flashRate));
		}
	}

	public virtual void startFlash()
	{
		if (isFlashing == false) 
		{
			for(int i=0;i<flashRenders.Length;i++)
			{
				flashRenders[i].sharedMaterial=flashMat;
			}
		}
		isFlashing = true;
	}

	public void onEndFlash()
	{
		// Flashing stops, so a later startFlash hands flashMat to the renderers again.
		isFlashing = false;
		flashMat.color=sharedMat.color;
		for(int i=0;i<flashRenders.Length;i++)
		{
			flashRenders[i].sharedMaterial=sharedMat;
		}
		flashAllTime = 0;
	}
}
