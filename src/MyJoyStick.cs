using UnityEngine;

/// <summary>
/// A finger (the left mouse button off Android) that begins on the stick's texture drives it until it
/// lifts; the offset from where it began is the stick's distance.
/// </summary>
public class MyJoyStick : UIWidget
{
	const float maxDistance = 60f;

	public bool isTouch;
	public float inverseScale;

	int fingerId = -1;
	Vector2 startPos;
	Vector2 currentPos;

	void Awake()
	{
		MyScreen.init();
		inverseScale = MyScreen.inverseScreenScaleX;
	}

	public override void init()
	{
		isTouch = false;
		fingerId = -1;
		currentPos = startPos;
	}

	public int getFingerId()
	{
		return fingerId;
	}

	/// <summary>
	/// Screen pixels, at most 60 design pixels long.
	/// </summary>
	public Vector2 getDistance()
	{
		if (!isTouch)
		{
			return Vector2.zero;
		}
		Vector2 distance = currentPos - startPos;
		float max = maxDistance * MyScreen.screenScale.x;
		if (distance.magnitude > max)
		{
			distance = distance.normalized * max;
		}
		return distance;
	}

	void Update()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			bool isFingerDown = false;
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (!isTouch && touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
				{
					begin(touch.position);
					fingerId = touch.fingerId;
				}
				if (isTouch && touch.fingerId == fingerId)
				{
					currentPos = touch.position;
					isFingerDown = touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
				}
			}
			if (isTouch && !isFingerDown)
			{
				init();
			}
		}
		else
		{
			if (!isTouch && Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
			{
				begin(Input.mousePosition);
			}
			if (isTouch)
			{
				currentPos = Input.mousePosition;
				if (!Input.GetMouseButton(0))
				{
					init();
				}
			}
		}
	}

	void begin(Vector2 pos)
	{
		isTouch = true;
		startPos = pos;
		currentPos = pos;
	}
}
