/*
 * A Door inside the maze. A click shows the destination maze piece and places it beside the
 * current one, rotated by location and offset by getMazeOffest(which). Update sends the camera's
 * crossing past the door to crossDoor, which swaps currentMaze and otherShowMaze and hides the old
 * piece 1.5 s later. Walking away instead goes to checkDistance, which closes the door and hides
 * the unused piece. MazeController.otherShowMaze is the shared slot that allows one extra piece at
 * a time. Exit doors leave the maze, and normal doors act as plain doors the maze clown can open.
 */
using UnityEngine;

public class MazeDoor : Door
{
	public MazeType current;
	public MazeType destination;

	public bool isExit=false;

	public Transform doorFrame;
	public Transform doorGround;
	/// <summary>
	/// Side of the current piece this door is on; it selects the next piece's rotation and the
	/// crossing axis in Update.
	/// </summary>
	public Location location;
	/// <summary>
	/// Index passed to getMazeOffest to find where the next piece goes.
	/// </summary>
	public int which;

	/// <summary>
	/// Normal doors open and close without showing or swapping maze pieces.
	/// </summary>
	public bool isNormalDoor = false;

	public override void onClick (Vector3 clickPos)
	{
		// Clicks are ignored while open, frozen, or while the previous piece still waits to be
		// hidden.
		if (isOpen || isFreeze || IsInvoking ("hidePreMaze"))
			return;

		if(isExit==true)
		{
			Instance<GameStateController>.instance.exitMaze();
			return;
		}

		// Only one adjacent piece may be shown, so other doors stay shut until the slot is
		// cleared.
		if (Instance<MazeController>.instance.otherShowMaze != null)
			return;

		base.onClick (clickPos);

		if (isNormalDoor)
			return;

		Instance<MazeController>.instance.otherShowMaze = Instance<MazeController>.instance.getMaze (destination);
		Instance<MazeController>.instance.otherShowMaze.show ();
		// Clears isWillHide and cancels a pending hideNextMaze so an earlier walk-away does not
		// hide the newly shown piece.
		Instance<MazeController>.instance.otherShowMaze.isWillHide = false;
		CancelInvoke ("hideNextMaze");

		Vector3 offest = Instance<MazeController>.instance.getMazeOffest (which);
		setMazePosition (Instance<MazeController>.instance.otherShowMaze, Instance<MazeController>.instance.currentMaze, offest);
	}

	/// <summary>
	/// Next piece's yaw: LEFT adds 270, FORWARD keeps the current yaw, RIGHT adds 90, and any
	/// result that would be 360 is set to 0. Example: current 90 with LEFT gives 0.
	/// </summary>
	private void setMazePosition(Maze nextMaze,Maze currentMaze,Vector3 offest)
	{
		switch (location) 
		{
		case Location.LEFT:
			if(Mathf.Abs(90.0f-currentMaze.transform.eulerAngles.y)<1.0f)
			   nextMaze.transform.eulerAngles=Vector3.zero;
			else
				nextMaze.transform.eulerAngles = new Vector3 (0, currentMaze.transform.eulerAngles.y+270, 0);
			break;
		case Location.FORWARD:
			if(Mathf.Abs(360-currentMaze.transform.eulerAngles.y)<1.0f)
				nextMaze.transform.eulerAngles=Vector3.zero;
			else
				nextMaze.transform.eulerAngles = currentMaze.transform.eulerAngles;		
			break;
		case Location.RIGHT:
			if(Mathf.Abs(270-currentMaze.transform.eulerAngles.y)<1.0f)
				nextMaze.transform.eulerAngles=Vector3.zero;
			else
				nextMaze.transform.eulerAngles = new Vector3 (0, currentMaze.transform.eulerAngles.y+90, 0);	
			break;
		}

		// Rotates the offset into the current piece's yaw. At 90, offset (4,0,2) moves +2 on x and
		// -4 on z. Yaws more than 1 degree away from 0, 90, 180 or 270 leave the position
		// unchanged.
		if(Mathf.Abs(0-currentMaze.transform.eulerAngles.y)<1.0f)
			nextMaze.transform.position = new Vector3 (currentMaze.transform.position.x + offest.x, currentMaze.transform.position.y + offest.y, currentMaze.transform.position.z + offest.z);
		else if(Mathf.Abs(90-currentMaze.transform.eulerAngles.y)<1.0f)
			nextMaze.transform.position = new Vector3 (currentMaze.transform.position.x + offest.z, currentMaze.transform.position.y + offest.y, currentMaze.transform.position.z - offest.x);
		else if(Mathf.Abs(180-currentMaze.transform.eulerAngles.y)<1.0f)
			nextMaze.transform.position = new Vector3 (currentMaze.transform.position.x - offest.x, currentMaze.transform.position.y + offest.y, currentMaze.transform.position.z - offest.z);
		else if(Mathf.Abs(270-currentMaze.transform.eulerAngles.y)<1.0f)
			nextMaze.transform.position = new Vector3 (currentMaze.transform.position.x - offest.z, currentMaze.transform.position.y + offest.y, currentMaze.transform.position.z + offest.x);

		// Pieces B and F reposition their diary, and TIC repositions the plier prop, after the
		// piece moves.
		if(nextMaze.mazeType==MazeType.B)
		{
			nextMaze.diary.refreshPosition();
		}
		else if(nextMaze.mazeType==MazeType.F)
		{
			nextMaze.diary.refreshPosition();
		}
		else if(nextMaze.mazeType==MazeType.TIC)
		{
			Instance<GameStateController>.instance.ojPropList[(int)OJProp.PLIER].refreshPosition();
		}

	}

	private void Update()
	{
		if (Instance<GameStateController>.instance.isPauseGame)
			return;

		// While closed, originPosition follows the door, which moves with its maze piece.
		if (isOpen == false)
			originPosition = this.transform.position;

		this.baseUpdate ();

		// Normal doors: the camera closes them through checkDistance, and the maze clown opens
		// them within 1 unit and closes them at 1 unit or more (squared distances).
		if (isNormalDoor) {
			if (isOpen) {
				if (isMonsterOpen == false)
					checkDistance ();
				else {
					if (Vector3.SqrMagnitude (originPosition - Instance<MazeController>.instance.currentMaze.clown.transform.position) >= 1.0f)
						close ();
				}
			} else if (Instance<MazeController>.instance.currentMaze != null && Instance<MazeController>.instance.currentMaze.clown != null) {
				if (Vector3.SqrMagnitude (this.transform.position - Instance<MazeController>.instance.currentMaze.clown.transform.position) < 1.0f) {
					open ();
					isMonsterOpen = true;
				}
			}
			return;
		}
		// The crossing direction depends on location and maze yaw. Passing the door by more than
		// 0.5 units on that axis crosses; otherwise the distance check runs. Other yaws run no
		// check.
		if (isOpen) 
		{
			switch (location) 
			{
			case Location.LEFT:
				if (Mathf.Abs (0.0f - Instance<MazeController>.instance.getEulerAnglesY ()) < 1.0f) {
					if (transformCamera.position.z < this.transform.position.z - 0.5f)
						crossDoor ();
					else
						checkDistance ();

				} else if (Mathf.Abs (90.0f - Instance<MazeController>.instance.getEulerAnglesY ()) < 1.0f) {
					if (transformCamera.position.x < this.transform.position.x - 0.5f)
						crossDoor ();
					else
						checkDistance ();

				} else if (Mathf.Abs (180.0f - Instance<MazeController>.instance.getEulerAnglesY ()) < 1.0f) {
					if (transformCamera.position.z > this.transform.position.z + 0.5f)
						crossDoor ();
					else
						checkDistance ();

				} else if (Mathf.Abs (270.0f - Instance<MazeController>.instance.getEulerAnglesY ()) < 1.0f) {
					if (transformCamera.position.x > this.transform.position.x + 0.5f)
						crossDoor ();
					else
						checkDistance ();
				}
				break;
			case Location.FORWARD:
				if (Mathf.Abs (0.0f - Instance<MazeController>.instance.getEulerAnglesY ()) < 1.0f) {
					if (transformCamera.position.x < this.transform.position.x - 0.5f)
						crossDoor ();
					else
						checkDistance ();

				} else if (Mathf.Abs (90.0f - Instance<MazeController>.instance.getEulerAnglesY ()) < 1.0f) {
					if (transformCamera.position.z > this.transform.position.z + 0.5f)
						crossDoor ();
					else
						checkDistance ();

				} else if (Mathf.Abs (180.0f - Instance<MazeController>.instance.getEulerAnglesY ()) < 1.0f) {
					if (transformCamera.position.x > this.transform.position.x + 0.5f)
						crossDoor ();
					else
						checkDistance ();

				} else if (Mathf.Abs (270.0f - Instance<MazeController>.instance.getEulerAnglesY ()) < 1.0f) {
					if (transformCamera.position.z < this.transform.position.z - 0.5f)
						crossDoor ();
					else
						checkDistance ();
				}
				break;
			case Location.RIGHT:
				if (Mathf.Abs (0.0f - Instance<MazeController>.instance.getEulerAnglesY ()) < 1.0f) {
					if (transformCamera.position.z > this.transform.position.z + 0.5f)
						crossDoor ();
					else
						checkDistance ();

				} else if (Mathf.Abs (90.0f - Instance<MazeController>.instance.getEulerAnglesY ()) < 1.0f) {
					if (transformCamera.position.x > this.transform.position.x + 0.5f)
						crossDoor ();
					else
						checkDistance ();
				}
				else if (Mathf.Abs (180.0f - Instance<MazeController>.instance.getEulerAnglesY ()) < 1.0f) {
					if (transformCamera.position.z < this.transform.position.z - 0.5f)
						crossDoor ();
					else
						checkDistance ();

				} else if (Mathf.Abs (270.0f - Instance<MazeController>.instance.getEulerAnglesY ()) < 1.0f) {
					if (transformCamera.position.x < this.transform.position.x - 0.5f)
						crossDoor ();
					else
						checkDistance ();
				}
				break;
			}
		}			
	}

	/// <summary>
	/// The old piece becomes otherShowMaze and is hidden after 1.5 s; until then, onClick ignores
	/// clicks.
	/// </summary>
	private void crossDoor()
	{
		close ();
		isOpen = false;

		if (isNormalDoor)
			return;
		
		Instance<MazeController>.instance.currentMaze.isWillHide = true;
		Maze tempMaze=Instance<MazeController>.instance.currentMaze;
		Instance<MazeController>.instance.currentMaze = Instance<MazeController>.instance.otherShowMaze;
		Instance<MazeController>.instance.otherShowMaze = tempMaze;
		Invoke ("hidePreMaze", 1.5f);
		if(Global.isLog)
			Debug.Log ("at " + Instance<MazeController>.instance.currentMaze.name);
	}

	/// <summary>
	/// Beyond clickableDistance and not opening or animating, the door closes and the unused next
	/// piece is hidden after 1.5 s.
	/// </summary>
	private void checkDistance()
	{
		if (Vector3.SqrMagnitude (originPosition - transformCamera.position) > (clickableDistance * clickableDistance)) {
			if (IsInvoking ("open") || animation.isPlaying)
				return;
			close ();
			isOpen = false;
			if (!isNormalDoor && Instance<MazeController>.instance.otherShowMaze != null) {
				Instance<MazeController>.instance.otherShowMaze.isWillHide = true;
				Invoke ("hideNextMaze", 1.5f);
			}
		}
	}

	private void hidePreMaze()
	{
		// Shows the new current piece's freeze doors, then hides the old piece, returns it to the
		// factory by its maze type, and empties the slot.
		Instance<MazeController>.instance.currentMaze.showFreezeDoor ();
		if (Instance<MazeController>.instance.otherShowMaze != null) {	
			Instance<MazeController>.instance.otherShowMaze.hide ();
			Instance<FactoryController>.instance.recycle ((ObjectType)Instance<MazeController>.instance.otherShowMaze.mazeType, Instance<MazeController>.instance.otherShowMaze.gameObject);
			Instance<MazeController>.instance.otherShowMaze = null;
		}
	}

	private void hideNextMaze()
	{
		// Same hide-and-recycle as hidePreMaze, without freeze doors; a later click can cancel it.
		if (Instance<MazeController>.instance.otherShowMaze != null) 
		{	
			Instance<MazeController>.instance.otherShowMaze.hide ();
			Instance<FactoryController>.instance.recycle ((ObjectType)Instance<MazeController>.instance.otherShowMaze.mazeType, Instance<MazeController>.instance.otherShowMaze.gameObject);
			Instance<MazeController>.instance.otherShowMaze = null;
		}
	}
}
