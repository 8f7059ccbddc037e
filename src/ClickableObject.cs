using UnityEngine;

/// <summary>
/// A thing in the level the player taps: a tap that begins this frame off the GUI is cast from the
/// player camera, and a hit on this object's collider counts while the player stands within
/// clickableDistance of it.
/// </summary>
public abstract class ClickableObject : MonoBehaviour
{
	public float clickableDistance = 2;

	protected Vector3 originPosition;
	protected Transform transformCamera;

	protected void Start()
	{
		originPosition = transform.position;
		transformCamera = Instance<MainCamera>.instance.transform;
	}

	protected void Update()
	{
		if (Instance<GameStateController>.instance.isPauseGame)
		{
			return;
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					checkClick(Input.GetTouch(i).position);
				}
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			checkClick(Input.mousePosition);
		}
	}

	private void checkClick(Vector3 screenPos)
	{
		GUIElement gui = Instance<MainCamera>.instance.guiLayer.HitTest(screenPos);
		if (gui != null && !Global.isIgnoreInput(gui.name))
		{
			return;
		}
		Camera camera = Instance<MainCamera>.instance.camera;
		RaycastHit hit;
		if (collider != null && collider.enabled && collider.Raycast(camera.ScreenPointToRay(screenPos), out hit, camera.farClipPlane)
			&& Vector3.SqrMagnitude(transformCamera.position - originPosition) < clickableDistance * clickableDistance)
		{
			onClick(hit.point);
		}
	}

	public abstract void onClick(Vector3 clickPos);

	public void show()
	{
		gameObject.SetActiveRecursively(true);
	}

	public void hide()
	{
		gameObject.SetActiveRecursively(false);
	}

	public void refreshPosition()
	{
		originPosition = transform.position;
	}
}
