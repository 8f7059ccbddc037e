/*
 * Drives the player's first-person rig: the body moves from a virtual joystick or keyboard axes, a
 * separate transCameraRotation transform turns from touch or right-mouse drags, and a prop strip
 * along the bottom of the screen can be dragged. Update handles prop dragging, the state machine,
 * the room-stay timers that force monster attacks, and the glide toward the computer; FixedUpdate
 * does joystick movement and LateUpdate does rotation. Hiding, monitor viewing and the maze swap
 * the camera pose, collider, gravity and freeze flags, saving the pose so the matching exit method
 * can restore it. playAttackAnimation pauses the game, parents a monster to the camera and
 * schedules gameOver after its attack clip. Start must run before init, because init uses
 * stateMachine.
 */
using UnityEngine;

public class MainCamera : Instance<MainCamera>
{

	public MyJoyStick mJoystick;
	/// <summary>
	/// Last position of each finger, indexed by touch fingerId, so each finger's drag delta is
	/// tracked on its own; a fingerId of 10 or more would index past the end.
	/// </summary>
	Vector2[] preTouchPosList = new Vector2[10];
	/// <summary>
	/// True once a finger has a baseline in preTouchPosList; a finger first seen after its Began
	/// frame gets its baseline from that first frame instead.
	/// </summary>
	bool[] isTouchUseFlags = new bool[10];
	/// <summary>
	/// Shared by prop dragging and right-mouse rotation on desktop, which both reset it when their
	/// button goes down.
	/// </summary>
	Vector2 preTouchPos;
	/// <summary>
	/// Per-call cap in degrees on one rotation step.
	/// </summary>
	const float maxDeltaAngle = 10.0f;
	int fingerIdLR;
	/// <summary>
	/// Pitch limits used by updateRotate, which clamps pitch to the range -60 to 60 degrees after
	/// folding angles of 270 or more into negatives.
	/// </summary>
	float angleUpClamp = 60f;
	float angleDownClamp = 60f;

	public float rotateSensitivity_X;
	public float rotateSensitivity_Y;

	public float walkSpeed;
	/// <summary>
	/// Trigger object names: indices 0 to 3 map to maze parts 1 to 4 in OnTriggerStay, and index 4
	/// is the girl trigger in OnTriggerEnter.
	/// </summary>
	string[] nameCollider = new string[]{"PartOne","PartTwo","PartThree","PartFour","ColliderGirl"};

	/// <summary>
	/// Seconds spent in the current room or maze, accumulated by updateInRoomTime and zeroed by
	/// onRoomChange.
	/// </summary>
	public float timeInRoom;
	public float timeInBox;
	public float timeInBed;
	public float timeInTree;
	public float timeInMask;
	/// <summary>
	/// Accumulates only while isClickedComputer is set and is compared against the per-day entry of
	/// Global.timeToPressLift.
	/// </summary>
	public float timeToPressLift;

	Transform myTransform;
	public GameObject Mask;
	/// <summary>
	/// Set to 1 to 4 by OnTriggerStay, depending on which maze part trigger the camera is inside.
	/// </summary>
	public int atWhichPartOfMaezB;
	
	public StateMachine<MainCamera> stateMachine;

	public RoomType currentRoomType;

	public bool isFreezePosition;
	public bool isFreezeRotation;
	
	public bool isInMaze;
	public bool isMoveComputer;
	public bool isAttacking;
	public bool isClickedComputer;
	
	/// <summary>
	/// Static, so the low-quality value of 0.6 set in Start applies to every instance; it is
	/// compared squared against the squared distance.
	/// </summary>
	static float computerDistance =0.5f;

	/// <summary>
	/// The glide arrival check measures against this fixed point, not against the MoveTowards
	/// target Global.cameraPositionToComputer.
	/// </summary>
	Vector3 computerPos = new Vector3(11.52656f,0.6176188f, 9.775842f);
	


	public Transform clownTrans;
	public Transform girlTrans;
	public Transform monkeyTrans;

	/// <summary>
	/// Pose saved by recordCameraTransform when hiding or opening the monitor, and written back by
	/// resumeCameraTransform.
	/// </summary>
	private Vector3 temPosition;
	private Quaternion temRotation;
	private float temFieldOfView;

	public GameObject attackCamera;
	public Clown clown;
	public Girl girl;
	public Monkey monkey;
	public GameObject rabbit;
	/// <summary>
	/// Chosen by playAttackAnimation and read by playAnimation and moveMonster; init resets it to
	/// GIRL.
	/// </summary>
	private MonsterType attackMonsterType;
	
	public GUILayer guiLayer;//屏幕上触摸的物体所在层
	public GUILayer guiLayer2;

	public Transform transCameraRotation;//摄像机的旋转角度

	public new Camera camera;

	public NavMeshAgent navMeshAgent;

	/// <summary>
	/// Only used when useInchSensitivity is true; otherwise drag deltas are normalised by screen
	/// width and height.
	/// </summary>
	private float inverseDpi;
	
	private static bool useInchSensitivity = false;

	void Awake()
	{ 
		// Runs the base class Awake before the transform and agent are cached.
		base.Awake ();
		myTransform = transform;
		navMeshAgent = GetComponent<NavMeshAgent>();
	}
	
	// Use this for initialization
	void Start () 
	{
		inverseDpi = 1.0f/MyScreen.getDpi();
		// Created here rather than in Awake, so init and Update depend on Start having run.
		stateMachine = new StateMachine<MainCamera>(this);
		if(MyScreen.qualityLevel == QualityLevel.LOW)
		{
			 computerDistance = 0.6f;
		}
	}
	// Update is called once per frame
	void Update () 
	{ 
		// While paused nothing here runs; the attacking monster's motion is handled in FixedUpdate
		// instead.
		if(Instance<GameStateController>.instance.isPauseGame) //判断游戏是否暂停
		{
			return;
		}
		
		// Prop dragging is read first, then the state machine ticks, then the timers that can
		// force attacks, then the computer glide.
		controlProps();
		stateMachine.update(Time.deltaTime);
		
		updateInRoomTime();
		moveCameraToComputer();
	}

	void moveCameraToComputer()
	{
		if (!isMoveComputer) 
		{
			return;
		}

		if (isMoveComputer) 
		{
			// Moves at 3 units per second; at 60 frames per second that is 0.05 units per frame.
			transCameraRotation.position = Vector3.MoveTowards(transCameraRotation.position, Global.cameraPositionToComputer , Time.deltaTime*3);
		
			// Comparing squared lengths avoids a square root: with computerDistance 0.5, arrival
			// means a squared distance under 0.25.
			if ((transCameraRotation.position - computerPos).sqrMagnitude < computerDistance*computerDistance)
			{
				Instance<TimeController>.instance.isUsingPhone = false;
				stateMachine.changeState(MainCameraStateWatchMonitor.getInstance());
				// Clearing the flag after the state change stops the glide on later frames.
				isMoveComputer = false;
			}
		}
	}
	
	/// <summary>
	/// Runs from FixedUpdate while the game is paused, sliding the attacking monster forward while
	/// its animation plays: 2 units per second for the girl, 4.5 for the rabbit and clown, and 3
	/// for the monkey.
	/// </summary>
	void moveMonster()
	{
		if (!isAttacking)
		{
			return;
		}
		switch (attackMonsterType)
		{
		case MonsterType.GIRL:
			if(girl != null && girl.animation.isPlaying)
			{
				girl.transform.Translate(Vector3.forward*Time.deltaTime*2);
			}
			break;
		case MonsterType.RABBIT:
			if(rabbit != null && rabbit.animation.isPlaying)
			{
				rabbit.transform.Translate(Vector3.forward*Time.deltaTime*4.5f);
			}
			break;
		case MonsterType.CLOWN:
			if(clown != null && clown.animation.isPlaying)
			{
				clown.transform.Translate(Vector3.forward*Time.deltaTime*4.5f);
			}
			break;
		case MonsterType.MONKEY:
			if(monkey != null && monkey.animation.isPlaying)
			{
				monkey.transform.Translate(Vector3.forward*Time.deltaTime*3);
			}
			break;
		}
		
	}

	/// <summary>
	/// Drag region is x between 200 and 600 and y below 72, both multiplied by
	/// MyScreen.screenScale; with screenScale.x of 1.5 the x band is 300 to 900. Deltas are tripled
	/// before being passed to moveProps.
	/// </summary>
	void controlProps()
	{
		if (UIPlaying.instance.isPropsShowing)
		{
			if(Application.platform != RuntimePlatform.Android)
			{
				if (Input.GetMouseButtonDown(0))
				{
					
					if (Input.mousePosition.x > 200*MyScreen.screenScale.x && Input.mousePosition.x <600*MyScreen.screenScale.x)
					{if (Input.mousePosition.y < 72*MyScreen.screenScale.y)
						{
							preTouchPos = Input.mousePosition;
						}
					
					}
					
				}
				else if (Input.GetMouseButton(0))
				{
					
					if (Input.mousePosition.x > 200*MyScreen.screenScale.x  && Input.mousePosition.x <600*MyScreen.screenScale.x )
					{
						if (Input.mousePosition.y < 72*MyScreen.screenScale.y)
						{
							Vector2 newPos = Input.mousePosition;
							Vector2 deltaTouchPos = newPos - preTouchPos;
							preTouchPos = newPos;

							UIPlaying.instance.moveProps(deltaTouchPos*3);
						}
						
					}
				}
				else if (Input.GetMouseButtonUp(0))
				{
					
					// Releasing the button anywhere, inside the region or not, lets checkPropsPos
					// settle the props.
					UIPlaying.instance.checkPropsPos(false);
				}
			}
			else
			{
				if (Input.touchCount > 0)
				{
					for (var i = 0 ; i < Input.touchCount; ++i) 
					{
						var touch = Input.touches[i];
						
						if (touch.phase == TouchPhase.Began) {
							if (touch.position.x > 200*MyScreen.screenScale.x && touch.position.x <600*MyScreen.screenScale.x )
							{
								if (touch.position.y < 72*MyScreen.screenScale.y)
								{
									preTouchPos = touch.position;
								}
							
							}
							
						} else if (touch.phase == TouchPhase.Moved && touch.fingerId != mJoystick.getFingerId ()) {
							
							if (touch.position.x > 200*MyScreen.screenScale.x && touch.position.x <600*MyScreen.screenScale.x)
							{
								if (touch.position.y < 72*MyScreen.screenScale.y)
								{
									
									Vector2 newPos = touch.position;
									Vector2 deltaTouchPos = newPos - preTouchPos;
									preTouchPos = newPos;
										
									UIPlaying.instance.moveProps(deltaTouchPos*3);
								}
							
							}
							
						} else if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)) {
							
							// Lifting the joystick finger does not settle the props; any other
							// finger does.
							if (touch.fingerId != mJoystick.getFingerId ())
							{
								UIPlaying.instance.checkPropsPos(false);
							}
							
						}
					}		
				}
			}
		}
	}
	
	void FixedUpdate ()
	{
		if(Instance<GameStateController>.instance.isPauseGame)
		{
			// The monster advances only when timeScale is exactly 1, so slowed or stopped time
			// holds it still.
			if(Time.timeScale == 1)
			{
				moveMonster();
			}
			return;
		}
	
		if (isFreezePosition)
		{
			return;
		}
		
		float mDistanceX, mDistanceZ;
		Vector2 distance = mJoystick.getDistance();
		// Joystick offset is scaled by inverseScale and 1.5, then each axis is clamped to ±90.
		mDistanceX = distance.x * mJoystick.inverseScale * 1.5f;
		mDistanceZ = mJoystick.getDistance().y * mJoystick.inverseScale *1.5f;
		mDistanceX = Mathf.Clamp(mDistanceX, -90, 90);
		mDistanceZ = Mathf.Clamp (mDistanceZ, -90, 90);
		
		
		if (mDistanceX != 0 || mDistanceZ != 0) 
		{
			if(mJoystick.isTouch)
			{
				// Translating in transCameraRotation's space makes forward follow the view. A full
				// deflection gives 90 × 0.0111 ≈ 1, times 2 per second, so about 2 units per
				// second.
				myTransform.Translate (new Vector3 (mDistanceX*0.0111f, 0, mDistanceZ*0.0111f) * Time.deltaTime*2,transCameraRotation);
			}
		}
	}

	void LateUpdate () 
	{
		if(Instance<GameStateController>.instance.isPauseGame)
		{
			return;
		}
                            
		// Freezing rotation also skips desktop keyboard walking, since that code is in this method
		// after this return.
		if (isFreezeRotation)
		{
			return;
		}
		
        if(Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
            {
                int fingerNum = 0;
                for (int i = 0; i < Input.touchCount; ++i) 
                {
                    Touch touch = Input.GetTouch (i);
					// The joystick finger steers movement and never rotates the view.
					if(touch.fingerId == mJoystick.getFingerId ())
					{
						continue;
					}
					// Touches over guiLayer are skipped unless the hit object's name passes
					// Global.isIgnoreInput; any hit on guiLayer2 is skipped.
					if ((guiLayer.HitTest(touch.position))&& !Global.isIgnoreInput(guiLayer.HitTest (touch.position).name))
					{
						continue;
					}
					if((guiLayer2.HitTest(touch.position)))
					{
						continue;
					}

                    if (touch.phase == TouchPhase.Began)
                    {
                        preTouchPosList[touch.fingerId] = touch.position;
                        isTouchUseFlags[touch.fingerId] = true;
                    }
					else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						// The final delta is applied on release before the finger stops being
						// tracked.
						if(isTouchUseFlags[touch.fingerId])
						{
							isTouchUseFlags[touch.fingerId] = false;
							Vector2 newPos = touch.position;
							updateRotate(newPos - preTouchPosList[touch.fingerId]);
							preTouchPosList[touch.fingerId] = newPos;
						}
					}
                    else
                    {
						// This covers Moved and Stationary. A finger that began over a GUI element
						// and slid off only gets its baseline on this frame, so the view does not
						// jump.
						if(!isTouchUseFlags[touch.fingerId])
						{
	                		preTouchPosList[touch.fingerId] = touch.position;
							isTouchUseFlags[touch.fingerId] = true;
						}
						else
						{
	                        Vector2 newPos = touch.position;
							updateRotate(newPos - preTouchPosList[touch.fingerId]);
	                        preTouchPosList[touch.fingerId] = newPos;
						}
                    }
                    
                    // At most two touches that passed the filters are processed per frame; skipped
                    // touches do not count.
                    ++fingerNum;
                    if (fingerNum >= 2)
                    {
                        break;  
                    }
                }        
            }
        }
        else
        {
            if (!isFreezePosition)
            {
                Vector3 targetPos = Vector3.forward * Input.GetAxis("Vertical");
                targetPos += Vector3.right * Input.GetAxis("Horizontal");

                // Height is saved and restored because the view's rotation can tilt the movement
                // vector up or down.
                float targetH = myTransform.position.y;
                myTransform.position += transCameraRotation.rotation * targetPos * walkSpeed * Time.deltaTime;
                myTransform.position = myTransform.position.setY(targetH);
            }

            if (Input.GetMouseButtonDown(1))
            {
                preTouchPos = Input.mousePosition;

            }
            else if (Input.GetMouseButton(1))
            {
                Vector2 newPos = Input.mousePosition;
                Vector2 deltaTouchPos = newPos - preTouchPos;
                preTouchPos = newPos;

                updateRotate(deltaTouchPos);
            }
        }

	}

    //在小房间和迷宫中的滞留时间
	void updateInRoomTime()
	{    
		if(!isInMaze)
		{
			if (currentRoomType != RoomType.MAZE)
			{
				// Time spent hiding in a box, bed or tree does not count toward the room limit.
				if(!stateMachine.isInState(MainCameraStateHideInBox.getInstance()) && !stateMachine.isInState(MainCameraStateHideInBed.getInstance()) && !stateMachine.isInState(MainCameraStateHideInTree.getInstance()))
				{
					timeInRoom+=Time.deltaTime;
				}
				
				if (!Instance<MonsterController>.instance.isAnyMonsterWillAttack())
				{
					if(currentRoomType == RoomType.ELECTRIC)
					{
						if(timeInRoom > 15f)
						{
							Instance<MonsterController>.instance.clown.forceAttack();
						}
					}
					else if (timeInRoom > 45f && currentRoomType != RoomType.MONITOR)
					{
						Instance<MonsterController>.instance.clown.forceAttack();
					}
				}
				else
				{
					if (timeInRoom > 30f)
					{
						Instance<MonsterController>.instance.getWillAttackMonster().forceAttack();
					}
				}
			}
			else
			{
				timeInRoom = 0f;
			}
			
			if (isClickedComputer)
			{
				timeToPressLift+=Time.deltaTime;
			}
			
			// Only days 1 to 7 have a lift deadline, read at index currentDay-1. Reaching it
			// resets the counter, primes the rabbit's lift attack and stops the radio.
			if (TimeController.currentDay < 8  && timeToPressLift >= Global.timeToPressLift[TimeController.currentDay-1] &&  !Instance<MonsterController>.instance.rabbit.isAttackForLift)
			{
				timeToPressLift = 0;
				Instance<MonsterController>.instance.rabbit.willAttackForLift();
				Instance<AudioController>.instance.stop(AudioType.RAIDO);
			}
		}
		else
		{
			timeInRoom+=Time.deltaTime;
			if (timeInRoom > 180f)
			{
				Instance<MonsterController>.instance.clown.forceAttack();
				
			}
		}
		
	}

    //进入小房间
	public void onRoomChange(bool isInit)
	{
		// Room timers restart on every room change; timeInMask and timeToPressLift are left alone.
		timeInRoom = 0;
		timeInBed = 0;
		timeInBox = 0;
		timeInTree = 0;

		if (currentRoomType == RoomType.MONITOR && !Instance<TutorialController>.instance.isReachSurveillanceRoom)
		{
			Instance<GameStateController>.instance.reachSurveillanceRoom();
		}

		if (currentRoomType == RoomType.DINING)
		{
			if (!Instance<TutorialController>.instance.isOutRoom)
			{
				Instance<GameStateController>.instance.outFirstRoom();
			}
            Instance<AudioController>.instance.play(AudioType.RAIDO);
		}
		else
		{
			Instance<AudioController>.instance.stop(AudioType.RAIDO);
		}
		// isInit skips the monster room check, as used by init and enterMaze.
		if (!isInMaze && !isInit)
		{
			Instance<MonsterController>.instance.checkRoom();
		}
	}

    //旋转摄像机
	void updateRotate(Vector2 deltaPos)
	{
		// Example: with a screen 1000 px wide, a 50 px drag and rotateSensitivity_X of 90, the yaw
		// step is 0.05 × 90 = 4.5 degrees. Each step is then capped at 10 degrees.
		Vector2 deltaPercent;
		if(useInchSensitivity)
		{
			deltaPercent = new Vector2(deltaPos.x*inverseDpi,deltaPos.y*inverseDpi);
		}
		else
		{
			deltaPercent = new Vector2(deltaPos.x* MyScreen.inverseWidth , deltaPos.y*MyScreen.inverseHeight);	
		}

		float x,y, deltaX, deltaY;
		
		x = transCameraRotation.eulerAngles.x;
		y = transCameraRotation.eulerAngles.y;
		// Negated so that dragging up lowers the Euler pitch, which tilts the view upward in
		// Unity.
		deltaY = -deltaPercent.y * rotateSensitivity_Y;
		deltaX = deltaPercent.x*rotateSensitivity_X;
		deltaY = Mathf.Clamp(deltaY , -MainCamera.maxDeltaAngle, MainCamera.maxDeltaAngle);
		deltaX = Mathf.Clamp (deltaX,-MainCamera.maxDeltaAngle, MainCamera.maxDeltaAngle);

		x += deltaY;
		y += deltaX;
		
		
		// eulerAngles.x is returned in 0 to 360, so 345 becomes -15 here; without this, looking up
		// would clamp to the +60 limit.
		if (x >=  270)
		{
			x = x-360;
		}
		if (stateMachine.isInState(MainCameraStateHideInBed.getInstance()))
		{
			// In the bed, pitch is held level and only yaw changes.
			x = 0;
		}
		x  = Mathf.Clamp(x , -angleUpClamp , angleDownClamp);
		setRotation(x,y); 
	}
	//设置角度
	private void setRotation(float eulerX, float eulerY)
	{
		// Roll is kept as it is.
		transCameraRotation.eulerAngles = new Vector3(eulerX, eulerY, transCameraRotation.eulerAngles.z);
	}

    //切换摄像机模式
	public void changeCameraPosition(Vector3 position, Vector3 rotation , float fieldOfView)
	{
		// Velocity is cleared so physics does not carry the rig away from the new pose.
		rigidbody.velocity = Vector3.zero;
		transCameraRotation.position = position;
		camera.fieldOfView = fieldOfView;
		transCameraRotation.eulerAngles = rotation;
	}

    //屏幕和摄像机位置记录和重设
	void recordCameraTransform()
	{
		temPosition = transCameraRotation.position;
		temRotation = transCameraRotation.rotation;
		temFieldOfView = camera.fieldOfView;
	}
	
	void resumeCameraTransform(bool isMonitor)
	{ 
		if (!isMonitor)
		{
			transCameraRotation.position = temPosition;
		}
		else
		{
			// After the monitor view the body never moved, so the camera returns to the body's
			// position instead of the saved one.
			transCameraRotation.position = myTransform.position;
		}
		transCameraRotation.rotation = temRotation;
		camera.fieldOfView = temFieldOfView;
	}
	

	public void init()
	{ 
 		isAttacking = false;
		isMoveComputer = false;
		stateMachine.initState(MainCameraStateIdle.getInstance());
		attackCamera.SetActiveRecursively(false );
		// The teleport happens while the agent is disabled; the agent is re-enabled on every day
		// except day 4.
		navMeshAgent.enabled = false;
		// The born tables are indexed by currentDay-1, so currentDay must be at least 1.
		myTransform.position = Global.cameraPostion_Born[TimeController.currentDay-1];
		if (TimeController.currentDay != 4)
		{
			navMeshAgent.enabled = true;
		}
		changeCameraPosition(Global.cameraPostion_Born[TimeController.currentDay-1], Global.cameraRotation_Born[TimeController.currentDay-1], Global.cameraFieldOfView_born);
		currentRoomType = Global.cameraRoomType_Born[TimeController.currentDay-1];
		if (TimeController.currentDay != 4)
		{
			camera.farClipPlane = 10.0f;
		}
		else
		{
			camera.farClipPlane = 1000;
		}

		collider.enabled = true;
		if (TimeController.currentDay == 4)
		{
			// Day 4 gets gravity after a one-second delay; Invoke finds the method by name, so
			// renaming addGravity would break this call.
			Invoke("addGravity", 1f);
		}
		else
		{
			removeGrayity();
		}
		isInMaze = false;
		isFreezePosition = false;
		isFreezeRotation = false;
		// Passing true skips the monster room check on spawn.
		onRoomChange(true);
		
		Instance<TutorialController>.instance.changeTipDeep(true);

		timeInMask = 0;
		timeToPressLift = 0;
		attackMonsterType = MonsterType.GIRL;

		if (rabbit != null)
		{
			rabbit.SetActiveRecursively(false);
		}
		// On day 1 the lift timer waits until the computer is clicked; on later days it runs from
		// the start.
		if (TimeController.currentDay == 1)
		{
			isClickedComputer = false;
		}
		else
		{
			isClickedComputer = true;
		}
	}

    //打开关闭 ignore mask
	public void getOnMask()
	{
		if(Mask == null)
		{
			// The mask prefab is loaded once, then kept and reused; if loading fails, the error is
			// logged and Instantiate still runs.
			GameObject oAssetMask = Resources.Load(Global.ignoreInputNames[0], typeof(GameObject)) as GameObject;
			if (oAssetMask == null)
			{
				Debug.LogError("load ojAssetMask fail");
			}
			Mask = Instantiate(oAssetMask) as GameObject;
			Mask.transform.parent = transform.parent;
		}
		
		Mask.SetActiveRecursively(true);
	}

	public void getOffMask()
	{
		if (Mask != null)
		{
			Mask.SetActiveRecursively(false);
		}
	}

    //MainCamera施加和去掉重力
	public void addGravity()
	{
		// Returning early makes repeat calls harmless; constraints end up as rotation-only
		// freezing so the body can fall.
		if (rigidbody.useGravity == true)
		{
			return;
		}
		rigidbody.useGravity = true;
		rigidbody.constraints = RigidbodyConstraints.None;
		rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
	}
	
	public void removeGrayity()
	{
		// Without gravity the body is held at its height by freezing Y as well as rotation.
		if (rigidbody.useGravity == false)
		{
			return;
		}
		rigidbody.useGravity = false;
		rigidbody.constraints = RigidbodyConstraints.None;
		rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
		rigidbody.constraints |= RigidbodyConstraints.FreezeRotation;
	}

    //隐藏躲进床里，柜子里和烤箱里   
	public void hideInBed(int numBed)
	{
		// The collider is disabled so hiding stops trigger contacts; the pose is recorded before
		// the camera moves so outOfBed can restore it. numBed is 1-based.
		collider.enabled = false;
		recordCameraTransform();
		transCameraRotation.position = Global.cameraPosition_Bed[numBed - 1];
		transCameraRotation.eulerAngles = Global.cameraRotation_Bed[numBed - 1];
	}
	
	public void outOfBed()
	{
		resumeCameraTransform(false);
		collider.enabled = true;
	}

	public void hideInTree()
	{
		collider.enabled = false;
		recordCameraTransform();
		transCameraRotation.position = Global.cameraPosition_Tree;
		transCameraRotation.eulerAngles = Global.cameraRotation_Tree;
		// The field of view change is undone by resumeCameraTransform in outOfTree.
		camera.fieldOfView = Global.cameraFieldOfView_Tree;
	}

	public void hideInBox()
	{
		// Unlike the bed and tree, the box freezes both movement and looking around.
		isFreezePosition = true;
		isFreezeRotation = true;
		collider.enabled = false;
		recordCameraTransform();
		transCameraRotation.position = Global.cameraPosition_Closet;
		transCameraRotation.eulerAngles = Vector3.zero;
	}
	
	public void outOfBox()
	{
		isFreezePosition = false;
		isFreezeRotation = false;
		resumeCameraTransform(false);
		collider.enabled = true;
	}
	
	public void outOfTree()
	{
		resumeCameraTransform(false);
		collider.enabled = true;
	}
	
	public void showMonitor()
	{
		isFreezePosition = true;
		isFreezeRotation = true;
		collider.enabled = false;
		recordCameraTransform();
		// In the maze, the main scene is shown and the maze hidden while the monitor is open;
		// hideMonitor reverses this.
		if (isInMaze)
		{
			removeGrayity();
			Instance<GameStateController>.instance.ojScene.SetActiveRecursively(true);
			Instance<MonsterController>.instance.refreshPosition();
			Instance<MazeController>.instance.hideAllMaze();
		}
	}

	public void hideMonitor()
	{
		isFreezePosition = false;
		isFreezeRotation = false;
		collider.enabled = true;
		if (isInMaze)
		{
			addGravity();
			Instance<MazeController>.instance.resumeState();
			Instance<GameStateController>.instance.ojScene.SetActiveRecursively(false);
		}
		else
		{
			removeGrayity();
		}
		resumeCameraTransform(true);
	}
	//进入迷宫
	public void enterMaze()
	{
		camera.farClipPlane = 1000;
		isInMaze = true;
		navMeshAgent.enabled = false;

        myTransform.position = Global.enterMazePosition;
		myTransform.eulerAngles = Global.enterMazeRotation;
		transCameraRotation.position = Global.enterMazePosition;
		transCameraRotation.eulerAngles = Global.enterMazeRotation;
		// Gravity starts one second after the teleport; onRoomChange(true) skips the room check
		// because the maze has its own.
		Invoke("addGravity",1f);
		onRoomChange(true);
		Instance<TimeController>.instance.refreshDiaryPosition();
		Instance<TimeController>.instance.refreshMapPosition();
		Instance<AudioController>.instance.stop(AudioType.RAIDO);
	}

    //退出迷宫
	public void exitMaze()
	{
        camera.farClipPlane = 10.0f;
		// isInMaze is cleared before onRoomChange so that its room check runs for the gallery.
		isInMaze = false;
        myTransform.position = Global.exitMazePosition;
		transCameraRotation.position = Global.exitMazePosition;
		navMeshAgent.enabled = true;
		transCameraRotation.eulerAngles = Global.exitMazeRotation;

		removeGrayity();
		currentRoomType = RoomType.GALLERY_17;
		onRoomChange(false);
		Instance<TimeController>.instance.refreshDiaryPosition();
		Instance<TimeController>.instance.refreshMapPosition();
	}
	
	void OnTriggerEnter(Collider collider)
	{
		GameObject other = collider.gameObject;
		
		// The cry plays when entering the girl trigger at currentTime 11, unless it is already
		// playing.
		if(other.name == nameCollider[4] && Instance<TimeController>.instance.currentTime == 11 && !Instance<AudioController>.instance.isPlaying(AudioType.CRY))
		{
			
			Instance<AudioController>.instance.play(AudioType.CRY);
		}
	}
	void OnTriggerStay(Collider collider)
	{
		// Maze part tracking stops while the attack scene is showing.
		if(attackCamera.active)
		{
			return;
		}
		
		if(isInMaze)
		{
			GameObject other = collider.gameObject;
			if(other.name == nameCollider[0])
			{
				atWhichPartOfMaezB = 1;
			}
			else if(other.name == nameCollider[1])
			{
				
				// Entering part two in maze B shows the clown at spot 1, but only if the clown is
				// inactive.
				if(!Instance<MazeController>.instance.currentMaze.clown.gameObject.active)
				{
					if(Instance<MazeController>.instance.getCurrentMazeType() == MazeType.B )
					{
						Instance<MazeController>.instance.currentMaze.clown.showAtMazeB(1);
					}
					atWhichPartOfMaezB = 2;
				}
				else
				{
					atWhichPartOfMaezB = 2;
				}
				
			}
			
			else if(other.name == nameCollider[2])
			{
				// Entering part three in maze B shows the clown at spot 2 if it is still at the
				// first path point.
				if(Instance<MazeController>.instance.currentMaze.clown.transform.position == Instance<MazeController>.instance.currentMaze.pathAtMaze[0].transform.position && Instance<MazeController>.instance.getCurrentMazeType() == MazeType.B)
				{
					Instance<MazeController>.instance.currentMaze.clown.showAtMazeB (2);
				}
				atWhichPartOfMaezB = 3;
			}
			
			else if(other.name == nameCollider[3])
			{
				atWhichPartOfMaezB = 4;
			}
		}
	}
	
	public void playAttackAnimation(MonsterType monsterType, bool isShowBlackScreen)
	{
		// Repeat attack requests are ignored once an attack is running.
		if (isAttacking)
		{
			return;
		}
		// Pausing stops Update and LateUpdate, and makes FixedUpdate drive moveMonster.
		Instance<GameStateController>.instance.isPauseGame = true;
		Instance<TutorialController>.instance.hideTipWhileAttack();
		if(isInMaze)
		{
			removeGrayity();
		}
		isAttacking = true;
		isMoveComputer = false;
		attackMonsterType = monsterType;
		
		Instance<MonsterController>.instance.hideAllMonster();
		if (isInMaze)
		{
			Instance<MazeController>.instance.hideClown();
		}
		if (isShowBlackScreen)
		{
			UIPlaying.instance.getFlashScreen(true, 3f);
			// Delay of 0.3 s lets the flash cover the screen before the monster appears.
			Invoke("playAnimation", 0.3f);
		}
		else
		{
			playAnimation();
		}

	}
	
	void playAnimation()
	{
		Instance<AudioController>.instance.stop(AudioType.RAIDO);
		Instance<AudioController>.instance.play(AudioType.MONSTER);
		// Pitch is levelled so the monster placed in front of the camera is in view.
		setRotation(0, transCameraRotation.eulerAngles.y);
		
		isFreezeRotation = true;
		isFreezePosition = true;
		attackCamera.SetActiveRecursively(true);
		UIPlaying.instance.uiGetter.gameObject.SetActiveRecursively(false);
		
		switch (attackMonsterType)
		{
		case MonsterType.CLOWN:
			creatClown();
			clown.animation.Play("attack");
			clown.animation["attack"].speed = 1;
			// Game over is scheduled 0.2 s after the attack clip ends; speed is set after Play for
			// the clown only.
			Invoke("gameOver", clown.animation["attack"].length + 0.2f);
			Platform.flurryEventAttackClown(TimeController.currentDay);
			break;
		case MonsterType.GIRL:
			creatGirl();
			
			girl.animation.Play("attack");
			Invoke("gameOver", girl.animation["attack"].length + 0.2f);
			Platform.flurryEventAttackGirl(TimeController.currentDay);
			break;
		case MonsterType.MONKEY:
			creatMonkey();
			monkey.animation.Play("attack");
			Invoke("gameOver", monkey.animation["attack"].length + 0.2f);
			Platform.flurryEventAttackMonkey(TimeController.currentDay);
			
			if(Instance<MonsterController>.instance.monkey.isAngry)
			{
				Platform.flurryEventAttackMonkeyAngry(TimeController.currentDay);
			}
			
			break;
		case MonsterType.RABBIT:
			// The rabbit gets no Play call here; its attack clip's length still sets the game over
			// delay.
			creatRabbit();
			Invoke("gameOver", rabbit.animation["attack"].length + 0.2f);
			Platform.flurryEventAttackRabbit(TimeController.currentDay);
			break;
		}
	}
	
	public void gameOver()
	{
		Instance<GameStateController>.instance.stateMachine.changeState(GameStateOver.getInstance());
	}
	
	/// <summary>
	/// Reuses the assigned clown or takes the controller's one, switches off its own behaviour,
	/// agent and collider, then parents it to the camera at the clownTrans pose. Only the clown
	/// also copies scale.
	/// </summary>
	void creatClown()
	{
		if (clown == null)
		{
			clown = Instance<MonsterController>.instance.clown;
			clown.gameObject.SetActiveRecursively(true);
			clown.enabled = false;
			clown.clownNavMeshAgent.enabled = false;
			clown.collider.enabled = false;
			clown.transform.parent = transCameraRotation;
			clown.ojSkinRender.layer = 11;
			clown.transform.position = clownTrans.position;
			clown.transform.rotation = clownTrans.rotation;
			clown.transform.localScale = clownTrans.localScale;
		}
	}
	
	void creatGirl()
	{
		if (girl == null)
		{
			girl = Instance<MonsterController>.instance.girl;
			girl.gameObject.SetActiveRecursively(true);
			girl.enabled = false;
			girl.transform.parent = transCameraRotation;
			girl.ojSkinRender.layer = 11;
			girl.transform.position = girlTrans.position;
			girl.transform.rotation = girlTrans.rotation;
		}
	}
	
	void creatMonkey()
	{
		
		if (monkey == null)
		{
			monkey = Instance<MonsterController>.instance.monkey;
			monkey.gameObject.SetActiveRecursively(true);
			monkey.enabled = false;
			monkey.transform.parent = transCameraRotation;
			monkey.ojSkinRender.layer = 11;
			monkey.transform.position = monkeyTrans.position;
			monkey.transform.rotation = monkeyTrans.rotation;
		}
	}
	
	void creatRabbit()
	{
		// Only activates the rabbit; the rabbit field must already be assigned.
		rabbit.SetActiveRecursively(true);
	}
}
