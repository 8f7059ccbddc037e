/*
 * A clickable door between two rooms that opens after a player click or when the clown comes near,
 * and closes again by distance or by timer. onClick handles the special cases first: the day-7
 * ending, the first-day electric tutorial, key use and maze entry. It then schedules open 0.2 s
 * later. open plays the clip forward, widens the camera far clip and, outside the maze, schedules
 * close 5 s later. close plays the clip in reverse and schedules onClosed after the clip length,
 * which restores the far clip and clears isOpen and isMonsterOpen. Every frame, Update tracks
 * which side the camera or clown is on, or decides whether a nearby clown opens the door or
 * attacks.
 */
using UnityEngine;

public class Door : ClickableObject
{

	/// <summary>
	/// Clip played forward to open and backward (speed -1) to close, on this door and on
	/// otherFeedingDoor.
	/// </summary>
	protected static string animationName_Door = "door";

	/// <summary>
	/// Set by onClick and open, cleared only in onClosed (or when entering the maze). While true,
	/// Update watches distance and room side instead of clown approach.
	/// </summary>
	protected bool isOpen = false;

	/// <summary>
	/// True when the clown, not the player, opened the door. Distance is then measured to the
	/// clown, and the far-clip, flame and tutorial changes are skipped.
	/// </summary>
	protected bool isMonsterOpen = false;

	/// <summary>
	/// A frozen door ignores clicks; checkKey can clear this flag on doorList[14].
	/// </summary>
	public bool isFreeze = false;

	/// <summary>
	/// When true, open and close skip the animation, but close still delays onClosed by the clip
	/// length.
	/// </summary>
	public bool isCloseAnimation = false;

	/// <summary>
	/// Picks the coordinate checkGameObjectPosition compares: Z_AXIS compares x with posX, X_AXIS
	/// compares z with posZ.
	/// </summary>
	public MoveAxis moveAxis;

	/// <summary>
	/// The room reported for positions below the door's cached coordinate; roomType_Side_2 is the
	/// room above it.
	/// </summary>
	public RoomType roomType_Side_1;

	public RoomType roomType_Side_2;

	/// <summary>
	/// Optional second door object whose clip is started, rewound and reversed together with this
	/// one.
	/// </summary>
	public GameObject otherFeedingDoor;

	/// <summary>
	/// Door position cached once in Start and used as the dividing line between the two sides.
	/// </summary>
	protected float posX;
	protected float posZ;
	private Transform clownTransform;

	void Start () 
	{
		base.Start ();
		posX = this.transform.position.x;
		posZ = this.transform.position.z;
		// Requires MonsterController and its clown to exist by the time Start runs; the
		// closed-door branch of Update reads this transform every frame.
		clownTransform = Instance<MonsterController>.instance.clown.transform;	
	}

	/// <summary>
	/// Unfreezes the door at index 14 of doorList, not necessarily this door, whenever at least one
	/// key is owned.
	/// </summary>
	void checkKey()
	{
		if (GameData.properyList [(int)Property.KEY] > 0)
			Instance<GameStateController>.instance.doorList [14].isFreeze = false;
	}

	public override void onClick (Vector3 clickPos)
	{
		// On day 7, a door with ENDING on both sides advances the day, switches to the day-change
		// state, marks the ending and saves, and then does nothing else.
		if (TimeController.currentDay == 7 && 
			roomType_Side_1 == RoomType.ENDING && roomType_Side_2 == RoomType.ENDING) {
			TimeController.currentDay++;
			Instance<GameStateController>.instance.stateMachine.changeState (GameStateSwitchDay.getInstance ());
			GameData.isEnding = true;
			GameData.saveAllData ();
			return;
		}

		// On day 1, the first click on an electric-room door only shows a 3 s tutorial and sets
		// isClickElec, so the door opens from the second click on.
		if (roomType_Side_1 == RoomType.ELECTRIC && !Instance<TutorialController>.instance.isClickElec
		  && TimeController.currentDay == 1) {
			Instance<TutorialController>.instance.isClickElec = true;
			Instance<TutorialController>.instance.getTutorial(TutorialType.CLICKELEC);
			Instance<TutorialController>.instance.hideTutorial(3.0f);
			return;
		}

		// Runs before the freeze check below, so a key can unfreeze doorList[14] in the same
		// click.
		if (roomType_Side_1 == RoomType.ELECTRIC)
			checkKey ();

		// Open or frozen doors ignore the click. A frozen door also shows a tutorial unless the
		// camera is watching the monitor.
		if (isOpen || isFreeze) {
			if (isFreeze && Instance<MainCamera>.instance.stateMachine.isInState (MainCameraStateWatchMonitor.getInstance ())==false) {
				Instance<TutorialController>.instance.getTutorial (TutorialType.FREEZEDOOR);		
				Instance<TutorialController>.instance.hideTutorial (3.0f);
			}
			return;
		} else if (roomType_Side_1 == RoomType.ELECTRIC && !UIPlaying.isUsedProp [(int)Property.KEY]) {
			UIPlaying.instance.reduceOnePorp (Property.KEY);
			Instance<TimeController>.instance.batteryNum_Computer *= 2;
			Instance<TimeController>.instance.batteryNum_Computer = Mathf.Clamp (Instance<TimeController>.instance.batteryNum_Computer, 0, 99);
			Instance<TutorialController>.instance.getTutorial (TutorialType.KEYUSED);		
			Instance<TutorialController>.instance.hideTutorial (3.0f);
		}


		// The hand icon shows at the click point until open hides it 0.2 s later.
		Instance<GameStateController>.instance.hand.setPosition (clickPos);
		Invoke ("open", 0.2f);
		if(isOpen==false)
		isOpen = true;
		Instance<GameStateController>.instance.hand.show ();

		// The attack check fires at the same 0.2 s delay as open; inside the maze it is not
		// scheduled.
		if (Instance<MainCamera>.instance.isInMaze == false)
			Invoke ("checkUserIsWillBeAttacked", 0.2f);

		// Clicking a maze door from outside cancels both pending invokes and clears isOpen, so the
		// door never opens and the game enters the maze instead.
		if (this.roomType_Side_1 == RoomType.MAZE || this.roomType_Side_2 == RoomType.MAZE) {
			if (Instance<MainCamera>.instance.isInMaze == false) {
				CancelInvoke ("open");
				CancelInvoke ("checkUserIsWillBeAttacked");
				isOpen=false;
				Instance<GameStateController>.instance.enterMaze ();
			}
		}
	}

	public void open()
	{
		// The far clip changes only from the default 10 (within 0.1) and only for player opens: 25
		// for gallery 18/20 doors, 30 for small-dining doors. onClosed sets it back.
		if (isMonsterOpen==false && Mathf.Abs (Instance<MainCamera>.instance.camera.farClipPlane - 10.0f) < 0.1f) {
			if (roomType_Side_1 == RoomType.GALLERY_18 ||
			    roomType_Side_2 == RoomType.GALLERY_18 || 
			    roomType_Side_2 == RoomType.GALLERY_20 || 
			    roomType_Side_1 == RoomType.GALLERY_20) {
				Instance<MainCamera>.instance.camera.farClipPlane = 25.0f;
			} else if (roomType_Side_1 == RoomType.SMALL_DINING ||
				roomType_Side_2 == RoomType.SMALL_DINING) {
				Instance<MainCamera>.instance.camera.farClipPlane = 30.0f;
			}
		}

		// Rewinds the clip to 0 and plays it forward at normal speed.
		if(isCloseAnimation==false)
		{
			animation[animationName_Door].time = 0.0f;
			animation[animationName_Door].speed = 1.0f;
			animation.Play (animationName_Door);
			if(otherFeedingDoor!=null)
			{
				otherFeedingDoor.animation[animationName_Door].time = 0.0f;
				otherFeedingDoor.animation[animationName_Door].speed = 1.0f;
				otherFeedingDoor.animation.Play(animationName_Door);
			}
		}

		Instance<GameStateController>.instance.hand.hide ();

		if(isOpen==false)
		isOpen = true;

		if (roomType_Side_1 == RoomType.TOPROOM && isMonsterOpen == false)
			Instance<GameStateController>.instance.showFlames ();

		if(roomType_Side_1==RoomType.ELECTRIC)
			Instance<AudioController>.instance.play(AudioType.ELEC);

		// Auto-close is scheduled only outside the maze. close returns early if the clip is still
		// playing when it fires.
		if (Instance<MainCamera>.instance.isInMaze == false)
			Invoke ("close", 5.0f);

		// One-time first-day tutorial, shown when the gallery 18/17 door is opened by the player.
		if (roomType_Side_1 == RoomType.GALLERY_18 && roomType_Side_2 == RoomType.GALLERY_17 && Instance<TutorialController>.instance.isSeeMonsterPicture == false
		    && isMonsterOpen==false && TimeController.currentDay==1
		) {
			Instance<TutorialController>.instance.isSeeMonsterPicture = true;
			Instance<TutorialController>.instance.getTutorial(TutorialType.SEEMONSTERPICTURE);
			Instance<TutorialController>.instance.hideTutorial(3.0f);
		}

		// Sets the shared audio volume by how close this door is to the camera's room, before the
		// open sound plays.
		getIsNeighbor ();
		Instance<AudioController>.instance.play (AudioType.DOOR_OPEN);
	} 

	public void close()
	{
		// Returns while onClosed or open is pending or a clip plays. Update calls close every
		// frame while out of range, and this guard starts the closing sequence only once.
		if (IsInvoking ("onClosed") || IsInvoking ("open") || animation.isPlaying)
			return;

		// Drops a pending 5 s auto-close so it does not fire after a distance-triggered close.
		if (IsInvoking ("close")) 
			CancelInvoke ("close");

		if (isCloseAnimation == false) {
			// Starts at the clip end with speed -1 to run backward. The linked door uses this
			// door's clip length as its start time.
			animation [animationName_Door].time = animation [animationName_Door].length;
			animation [animationName_Door].speed = -1.0f;
			animation.Play (animationName_Door);

			if (otherFeedingDoor != null) {
				otherFeedingDoor.animation [animationName_Door].time = animation [animationName_Door].length;
				otherFeedingDoor.animation [animationName_Door].speed = -1.0f;
				otherFeedingDoor.animation.Play (animationName_Door);
			}
		}
		// onClosed runs after the clip length even when isCloseAnimation skipped the animation.
		Invoke ("onClosed", animation [animationName_Door].length);
	}

	public virtual void onClosed()
	{
		// Toproom flames stay visible only if the camera is currently in the toproom.
		if(roomType_Side_1==RoomType.TOPROOM)
		{
			if(Instance<MainCamera>.instance.currentRoomType==RoomType.TOPROOM)
				Instance<GameStateController>.instance.showFlames();
			else
				Instance<GameStateController>.instance.hideFlames();
		}
		else if(roomType_Side_1==RoomType.ELECTRIC)
			Instance<AudioController>.instance.stop(AudioType.ELEC);

		getIsNeighbor ();
		Instance<AudioController>.instance.play (AudioType.DOOR_CLOSE);

		// For player opens outside the maze, the far clip follows the camera's current room: 25
		// for gallery 18/20, 30 for small dining, otherwise the default 10.
		if (isMonsterOpen == false) 
		{
			if(Instance<MainCamera>.instance.isInMaze==false)
			{
				if(Instance<MainCamera>.instance.currentRoomType==RoomType.GALLERY_18 ||
				   Instance<MainCamera>.instance.currentRoomType==RoomType.GALLERY_20) {
					Instance<MainCamera>.instance.camera.farClipPlane = 25.0f;
				}
				else if(Instance<MainCamera>.instance.currentRoomType==RoomType.SMALL_DINING) {
					Instance<MainCamera>.instance.camera.farClipPlane = 30.0f;
				}
				else
					Instance<MainCamera>.instance.camera.farClipPlane = 10.0f;
			}
		}

		// Cleared last, so close and Update treat the door as open until the whole closing
		// sequence has finished.
		isOpen = false;
		isMonsterOpen = false;
	}

	/// <summary>
	/// Sets the AudioController volume: 1.0 if the camera is in either room of this door, 0.5 if
	/// any door in doorList touches both the camera's room and one of this door's rooms, else 0.1.
	/// Example: camera in A, this door B|C, doorList holds an A|B door, so 0.5. Does nothing inside
	/// the maze.
	/// </summary>
	private void getIsNeighbor()
	{ 
		if (Instance<MainCamera>.instance.isInMaze)
			return;

		if (Instance<MainCamera>.instance.currentRoomType == this.roomType_Side_1 
		    || Instance<MainCamera>.instance.currentRoomType == this.roomType_Side_2
		) {
			Instance<AudioController>.instance.setVolume (1.0f);
			return;
		}
		bool isNeighbor = false;
		for (int i=0; i<Instance<GameStateController>.instance.doorList.Length; i++) {
			if (Instance<GameStateController>.instance.doorList [i].roomType_Side_1 == Instance<MainCamera>.instance.currentRoomType 
			    || Instance<GameStateController>.instance.doorList [i].roomType_Side_2 == Instance<MainCamera>.instance.currentRoomType
			    ) {
				if (Instance<GameStateController>.instance.doorList [i].roomType_Side_1 == this.roomType_Side_1 ||
				    Instance<GameStateController>.instance.doorList [i].roomType_Side_1 == this.roomType_Side_2 ||
				    Instance<GameStateController>.instance.doorList [i].roomType_Side_2 == this.roomType_Side_1 ||
				    Instance<GameStateController>.instance.doorList [i].roomType_Side_2 == this.roomType_Side_2) {
					isNeighbor = true;
					break;
				}
			}			
		}
		if (isNeighbor) {
			Instance<AudioController>.instance.setVolume (0.5f);
		} else
			Instance<AudioController>.instance.setVolume (0.1f);
	}

	/// <summary>
	/// Gives subclasses ClickableObject's per-frame update without Door's open/close and clown
	/// logic.
	/// </summary>
	protected void baseUpdate()
	{
		base.Update ();
	}

	void Update()
	{	
		if (Instance<GameStateController>.instance.isPauseGame)
			return;
		
		base.Update ();
		if (isOpen) 
		{
			// Player-opened door: closes once the camera is farther than clickableDistance from
			// originPosition (squared distances compared), and updates the camera's room as it
			// crosses.
			if(isMonsterOpen==false)
			{
				if(Vector3.SqrMagnitude(originPosition-transformCamera.position)>(clickableDistance*clickableDistance))
				{
					close();
				}

				RoomType tempRoomType = Instance<MainCamera>.instance.currentRoomType;
				Instance<MainCamera>.instance.currentRoomType = checkGameObjectPosition (transformCamera.position, Instance<MainCamera>.instance.currentRoomType);
				if(tempRoomType!=Instance<MainCamera>.instance.currentRoomType)
				{
					Instance<MainCamera>.instance.onRoomChange(false);
				}

			}
			else
			{
				// Clown-opened door: closes when the clown is at or beyond clickableDistance.
				// While the clown counts time, its room and previous room follow its side of the
				// door.
				if(Vector3.SqrMagnitude(originPosition-Instance<MonsterController>.instance.clown.transform.position)>=(clickableDistance*clickableDistance))
				{
					close();
				}

				if (Instance<MonsterController>.instance.clown.isCountTime 
				    && Instance<MonsterController>.instance.clown.currentRoomType != 
				    checkGameObjectPosition (Instance<MonsterController>.instance.clown.transform.position, Instance<MonsterController>.instance.clown.currentRoomType)) {
					Instance<MonsterController>.instance.clown.preRoomType=Instance<MonsterController>.instance.clown.currentRoomType;
					Instance<MonsterController>.instance.clown.currentRoomType = checkGameObjectPosition (Instance<MonsterController>.instance.clown.transform.position, Instance<MonsterController>.instance.clown.currentRoomType);
				}
			}
		}
		else
		{			
			// A closed door reacts only to a clown within clickableDistance.
			if (Vector3.SqrMagnitude (originPosition - clownTransform.position) > (clickableDistance * clickableDistance))
					return;

			// A clown heading for the door side that already stands in its destination room never
			// opens a monitor door.
			if(Instance<MonsterController>.instance.clown.isToTheDoorSide)
			{
				if((roomType_Side_1==RoomType.MONITOR || roomType_Side_2==RoomType.MONITOR)
				   && (Instance<MonsterController>.instance.clown.currentRoomType==Instance<MonsterController>.instance.clown.destinationRoom))
					return;
			}

			// True when the clown and the camera are in the two opposite rooms of this door.
			if (Instance<MonsterController>.instance.clown.currentRoomType == roomType_Side_1
			    && Instance<MainCamera>.instance.currentRoomType == roomType_Side_2
			    || Instance<MonsterController>.instance.clown.currentRoomType == roomType_Side_2
			    && Instance<MainCamera>.instance.currentRoomType == roomType_Side_1) 
			{
				// Monitor-gallery doors: if the player is in the monitor room and the clown is not
				// heading there, the clown is sent to the other gallery. Otherwise it is flagged
				// to attack while the camera is idle, watching the monitor or hiding in the mask.
				if ((roomType_Side_1 == RoomType.GALLERY_17 && roomType_Side_2 == RoomType.MONITOR)
				    || (roomType_Side_2 == RoomType.GALLERY_19 && roomType_Side_1 == RoomType.MONITOR)) 
				{
					if (Instance<MonsterController>.instance.clown.destinationRoom != RoomType.MONITOR 
					    && Instance<MainCamera>.instance.currentRoomType == RoomType.MONITOR) {
						if (Instance<MonsterController>.instance.clown.currentRoomType == RoomType.GALLERY_17) {
							Instance<MonsterController>.instance.clown.toGallery19 ();
						} else if (Instance<MonsterController>.instance.clown.currentRoomType == RoomType.GALLERY_19) {
							Instance<MonsterController>.instance.clown.toGallery17 ();
						}
					}
					else if(Instance<MonsterController>.instance.clown.isWillAttack == false)
					{
						if(Instance<MainCamera>.instance.stateMachine.isInState(MainCameraStateIdle.getInstance()) ||
						   Instance<MainCamera>.instance.stateMachine.isInState (MainCameraStateWatchMonitor.getInstance()) ||
						   Instance<MainCamera>.instance.stateMachine.isInState (MainCameraStateHideInMask.getInstance())
						   )
						{
							// Attack setup resets timeInRoom, clears the clown's destination,
							// stops its nav agent and animation, and refreshes its position.
							Instance<MainCamera>.instance.timeInRoom=0.0f;
							Instance<MonsterController>.instance.clown.isWillAttack = true;
							Instance<MonsterController>.instance.clown.destination=Vector3.zero;
							Instance<MonsterController>.instance.clown.clownNavMeshAgent.Stop ();
							Instance<MonsterController>.instance.clown.animation.Stop ();
							Instance<MonsterController>.instance.clown.refreshPosition();
							
							if(Global.isLog)
								Debug.Log("clown at gallery, will attack");
						}
					}
				} 
				else 
				{
					// Other doors: the clown is flagged to attack in the same camera states and
					// the method returns. Otherwise, unless it is already attacking or its nav
					// agent is disabled, the clown opens the door itself.
					if(Instance<MonsterController>.instance.clown.isWillAttack == false)
					{
						if(Instance<MainCamera>.instance.stateMachine.isInState(MainCameraStateIdle.getInstance()) ||
						   Instance<MainCamera>.instance.stateMachine.isInState (MainCameraStateWatchMonitor.getInstance()) ||
						   Instance<MainCamera>.instance.stateMachine.isInState (MainCameraStateHideInMask.getInstance())
						   )
						{
							Instance<MainCamera>.instance.timeInRoom=0.0f;
							Instance<MonsterController>.instance.clown.isWillAttack = true;
							Instance<MonsterController>.instance.clown.destination=Vector3.zero;
							Instance<MonsterController>.instance.clown.clownNavMeshAgent.Stop ();
							Instance<MonsterController>.instance.clown.animation.Stop ();
							Instance<MonsterController>.instance.clown.refreshPosition();

							if(Global.isLog)
								Debug.Log("clown at door side not gallery, will attack");
							return;
						}
					}

					if(Instance<MonsterController>.instance.clown.isWillAttack || Instance<MonsterController>.instance.clown.clownNavMeshAgent.enabled==false)
						return;

					isMonsterOpen=true;
					open ();
				}
			} 
			else {
				// A clown nearby but not facing the player across this door just opens it, if its
				// nav agent is enabled.
				if(Instance<MonsterController>.instance.clown.clownNavMeshAgent.enabled==false)
					return;

			 	isMonsterOpen=true;
			 	open ();
			}
		}
	}

	/// <summary>
	/// Checks monkey, girl and clown in that order; the first one that enters the attack state
	/// stops the rest.
	/// </summary>
	private void checkUserIsWillBeAttacked()
	{
		if (checkMonster (Instance<MonsterController>.instance.monkey))
			return;
		if (checkMonster (Instance<MonsterController>.instance.girl))
			return;
		if (checkMonster (Instance<MonsterController>.instance.clown))
			return;

	}

	/// <summary>
	/// Flags a monster to attack when it is across this door from the camera: the clown always, the
	/// others only if the camera is not hiding in the mask. Any flagged monster, including one
	/// flagged earlier, is switched to the attack state, and the method returns true.
	/// </summary>
	private bool checkMonster(Monster monster)
	{
		if (monster.isWillAttack == false) 
		{
			if(monster.currentRoomType == roomType_Side_1
			   && Instance<MainCamera>.instance.currentRoomType == roomType_Side_2
			   || monster.currentRoomType == roomType_Side_2
			   && Instance<MainCamera>.instance.currentRoomType == roomType_Side_1)
			{
				if(monster.monsterType==MonsterType.CLOWN)
				  monster.isWillAttack = true;
				else if(Instance<MainCamera>.instance.stateMachine.isInState(MainCameraStateHideInMask.getInstance())==false)
				  monster.isWillAttack = true;
			}
		}
		
		if (monster.isWillAttack) {
			if(Global.isLog)
				Debug.Log(monster.monsterType+" attack");

			monster.stateMachine.changeState (MonsterStateAttack.getInstance());
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns Side_2 when pos lies above the cached door coordinate and Side_1 when below. An
	/// exact tie or another axis returns the given room unchanged. Example: Z_AXIS door, posX 5,
	/// pos.x 5.3 gives roomType_Side_2.
	/// </summary>
	private RoomType checkGameObjectPosition(Vector3 pos,RoomType gameObjectRoomType)
	{
		switch (this.moveAxis) {
		case MoveAxis.Z_AXIS:
			if (pos.x > posX) {
				if (gameObjectRoomType != roomType_Side_2)
					return roomType_Side_2;
			} else if (pos.x < posX) {
				if (gameObjectRoomType != roomType_Side_1)
					return roomType_Side_1;
			}
			break;
		case MoveAxis.X_AXIS:
			if (pos.z > posZ) {
				if (gameObjectRoomType != roomType_Side_2)
					return roomType_Side_2;
			} else if (pos.z < posZ) {
				if (gameObjectRoomType != roomType_Side_1)
					return roomType_Side_1;
			}
			break;
		}
		return gameObjectRoomType;
	}
}
