/*
 * Places a hand marker 0.1 units beside a given point, on whichever side is nearest the camera,
 * and turns it to match. The hand starts hidden.
 */
using UnityEngine;

public class Hand : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		hide();
	}

	/// <summary>
	/// Builds four candidates offset by 0.1 along x and z. It picks the one strictly nearest the
	/// camera, with yaw 270 for −x, 90 for +x, 180 for −z and 0 for +z. Example: a camera far off
	/// along −x makes posLeft nearest, giving yaw 270. If the two nearest candidates tie, no branch
	/// matches and the hand keeps its old position and rotation.
	/// </summary>
	public void setPosition(Vector3 pos) {
		Vector3 posLeft = new Vector3(pos.x - 0.1f, pos.y, pos.z);
		Vector3 posRight = new Vector3(pos.x + 0.1f, pos.y, pos.z);
		Vector3 posUp = new Vector3(pos.x, pos.y, pos.z - 0.1f);
		Vector3 posDown = new Vector3(pos.x, pos.y, pos.z + 0.1f);
		Vector3 cameraPos = Instance<MainCamera>.instance.transform.position;

		if(Vector3.Distance(posLeft, cameraPos) < Vector3.Distance(posRight, cameraPos)
			&& Vector3.Distance(posLeft, cameraPos) < Vector3.Distance(posUp, cameraPos)
			&& Vector3.Distance(posLeft, cameraPos) < Vector3.Distance(posDown, cameraPos)) {
			transform.position = posLeft;
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, 270, transform.eulerAngles.z);
			return;
		}
		if(Vector3.Distance(posRight, cameraPos) < Vector3.Distance(posLeft, cameraPos)
			&& Vector3.Distance(posRight, cameraPos) < Vector3.Distance(posUp, cameraPos)
			&& Vector3.Distance(posRight, cameraPos) < Vector3.Distance(posDown, cameraPos)) {
			transform.position = posRight;
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, 90, transform.eulerAngles.z);
			return;
		}
		if(Vector3.Distance(posUp, cameraPos) < Vector3.Distance(posRight, cameraPos)
			&& Vector3.Distance(posUp, cameraPos) < Vector3.Distance(posLeft, cameraPos)
			&& Vector3.Distance(posUp, cameraPos) < Vector3.Distance(posDown, cameraPos)) {
			transform.position = posUp;
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, 180, transform.eulerAngles.z);
			return;
		}
		if(Vector3.Distance(posDown, cameraPos) < Vector3.Distance(posRight, cameraPos)
			&& Vector3.Distance(posDown, cameraPos) < Vector3.Distance(posUp, cameraPos)
			&& Vector3.Distance(posDown, cameraPos) < Vector3.Distance(posLeft, cameraPos)) {
			transform.position = posDown;
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, 0, transform.eulerAngles.z);
			return;
		}
	}

	public void show() {
		// Activates or deactivates the object and all of its children together.
		gameObject.SetActiveRecursively(true);
	}

	public void hide() {
		gameObject.SetActiveRecursively(false);
	}
}
