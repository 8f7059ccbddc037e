/*
 * Moves a creature along a list of room numbers on a timer, places it in the scene for the room it
 * lands in, and starts attacks on the player camera. Update counts either the first delay or the
 * per-room stay time, plus a separate timer after a gallery is lit. Either timer calls timeToMove,
 * which clears the timers, lets the subclass's moveToNextRoom pick the room and then reads the new
 * stay time. Subclasses that use walkPath step through currentPath with indexOfPath normally one
 * entry ahead of the room shown. init must run before the first move, since it sets currentPath
 * and the starting room.
 */
using UnityEngine;


public class Monster : MonoBehaviour {
	public StateMachine<Monster> stateMachine;
	public MonsterType	monsterType;
	public GameObject ojSkinRender;
	public RoomType currentRoomType;
	public RoomType preRoomType;
	
	public float startTime;			//刚开始时走动时间
	public float timer;				//时间计数器

	public float timerAfterLighted;
	public float timeToMoveAferLighted;

	public int[] firstPath;			//第一条路线
	public int[] secondPath;		//第二条路线
	
	public float moveIntervalTime;	//走动的时间
	
	/// <summary>
	/// Set to firstPath by init and replaceable by subclasses; each entry is cast to RoomType.
	/// </summary>
	protected int[] currentPath;		//走动的房间集合
	
	public bool isCountTime;			//倒计时显示
	public bool isWillAttack;		//能否攻击
	
	/// <summary>
	/// Index of the next entry to enter, not of the room the creature stands in.
	/// </summary>
	protected int indexOfPath;		//走了多少个房间
	
	/// <summary>
	/// Set once forceAttack goes through, so it fires only once until init clears it.
	/// </summary>
	private bool isFroceAttack;		//强制攻击

	public bool isLightedGallery17;
	public bool isLightedGallery19;
	
	public void Awake() {
		if (stateMachine == null) {
			stateMachine = new StateMachine<Monster>(this);
		}	
	}
	
	public void Update(){
		if (Instance<GameStateController>.instance.isPauseGame) {
			return;
		}
		
		// While isWillAttack is set the stay timers stop, but the lit-gallery timer below still
		// runs.
		if (!isWillAttack) {
			if (isCountTime) {
				timer += Time.deltaTime;
				if (timer >= moveIntervalTime) {
					timeToMove();
				}
			}
			else {
				// Before the first move the same timer is measured against startTime; crossing it
				// switches to stay-time counting.
				timer += Time.deltaTime;
				if (timer >= startTime) {
					isCountTime = true;
					timeToMove();
				}
			}
			
		}
		
		if (isLightedGallery17 || isLightedGallery19) {
			timerAfterLighted += Time.deltaTime;
			if (timerAfterLighted >= timeToMoveAferLighted) {
				timeToMove();
			}
		}
	}

	protected void timeToMove() {
		// All three counters are zeroed before moving, so the stay time read afterwards starts
		// from zero.
		timer = 0;
		timerAfterLighted = 0;
		timeToMoveAferLighted = 0;
		moveToNextRoom();
		getStayTime();
	}
	
	//获得停留等待时间
	public virtual void getStayTime() {
		// Days outside 1 to 7 leave moveIntervalTime unchanged, since the tables are indexed by
		// day minus one.
		if (TimeController.currentDay >=8 || TimeController.currentDay <= 0) {
			return;
		}
		
		switch(monsterType) {
		case MonsterType.CLOWN:
			// Rows are the room value minus one; rooms whose value is 20 or more get a fixed 5
			// seconds. Example: room value 3 on day 2 reads clownStayTime[2, 1].
			if ((int)currentRoomType - 1 < 19) {
				moveIntervalTime = Global.clownStayTime[(int)currentRoomType - 1, TimeController.currentDay - 1];
			}
			else {
				moveIntervalTime = 5;
			}
			break;
		case MonsterType.GIRL:
			if ((int)currentRoomType - 1 < 19) {
				moveIntervalTime = Global.girlStayTime[(int)currentRoomType - 1, TimeController.currentDay - 1];
			}
			else {
				moveIntervalTime = 5;
			}
			break;
		case MonsterType.MONKEY:
			if ((int)currentRoomType - 1 < 19) {
				moveIntervalTime = Global.monkeyStayTime[(int)currentRoomType - 1, TimeController.currentDay - 1];
			}
			else {
				moveIntervalTime = 5;
			}
			break;
		case MonsterType.RABBIT:
			if ((int)currentRoomType - 1 < 19) {
				moveIntervalTime = Global.rabbitStayTime[(int)currentRoomType - 1, TimeController.currentDay - 1];
			}
			else {
				moveIntervalTime = 5;
			}
			break;
		}
	}
	
	public virtual void init() {
		currentPath = firstPath;
		isWillAttack = false;
		isFroceAttack = false;
		// The creature starts at entry 0, so the first move goes to entry 1.
		indexOfPath = 1;
		isCountTime = false;

		timer = 0;
		timeToMoveAferLighted = 0;
		timerAfterLighted = 0;
		
		isLightedGallery17 = false;
		isLightedGallery19 = false;
		
		// preRoomType starts equal to the start room, so checkIsGalleryAndOk always has a room to
		// fall back to.
		preRoomType = (RoomType)currentPath[0];
		currentRoomType = (RoomType)currentPath[0];
		refreshPosition();
		getStayTime();
	}
	
	public virtual void moveToNextRoom() {
	}
	
	/// <summary>
	/// Steps to the next room of the path, the way the rabbit, the girl and the monkey move.
	/// </summary>
	protected void walkPath() {
		// Kept so checkIsGalleryAndOk can put the creature back when it cannot get past an
		// occupied gallery.
		preRoomType = currentRoomType;
		currentRoomType = (RoomType)currentPath[indexOfPath];
		checkIsGalleryAndOk();
		
		// When a gallery was lit and the step lands on MONITOR, the creature moves one entry
		// further and the gallery check runs again.
		if (isLightedGallery17 || isLightedGallery19) {
			if(currentRoomType == RoomType.MONITOR) {
				getNextIndex();
				currentRoomType = (RoomType)currentPath[indexOfPath];
				checkIsGalleryAndOk();
			}
		}
		
		// The lit flags end here, after shaping this one step.
		isLightedGallery17 = false;
		isLightedGallery19 = false;

		refreshPosition();

		// Advancing after placing leaves indexOfPath on the room for the next move.
		getNextIndex();
	}
	
	protected void getNextIndex() {
		indexOfPath++;
		// Past the end the path wraps to 0, except for a monkey that is not angry, which stays on
		// its last entry. Example: length 4, index 3 becomes 4, then 0, or back to 3 for a monkey
		// that is not angry.
		if (indexOfPath >= currentPath.Length) {
			if (monsterType == MonsterType.MONKEY && !Instance<MonsterController>.instance.monkey.isAngry) {
				indexOfPath--;
			}
			else {
				indexOfPath = 0;	
			}		
		}	
	}
	
	/// <summary>
	/// Skips forward while a gallery is already held by another creature, and also steps past
	/// MONITOR if the camera is there. When the index cannot move on (a non-angry monkey pinned at
	/// its last room) the creature stays in the room it was in.
	/// </summary>
	protected virtual void checkIsGalleryAndOk() {
		while ((currentRoomType == RoomType.GALLERY_17 ||
			currentRoomType == RoomType.GALLERY_19 )
				&& Instance<MonsterController>.instance.isHasMonsterAtGallery(currentRoomType, monsterType)) {
			// If getNextIndex cannot move the index, looping again would never end, so the
			// creature keeps its previous room.
			int pinnedIndex = indexOfPath;
			getNextIndex();
			if (indexOfPath == pinnedIndex) {
				currentRoomType = preRoomType;
				return;
			}
			currentRoomType = (RoomType)currentPath[indexOfPath];
			
			// After stepping past MONITOR, the new room goes through the gallery test again on the
			// next loop pass.
			if (currentRoomType == RoomType.MONITOR 
				&& Instance<MainCamera>.instance.currentRoomType == RoomType.MONITOR) {
				getNextIndex();
				currentRoomType = (RoomType)currentPath[indexOfPath];
			}
		}
	}
	
	public void refreshPosition() {
		// Rooms not in Global.hasCameraRooms use one shared position table indexed by room value
		// minus one; rooms with a camera use per-creature position, rotation and animation tables
		// indexed by the camera-room index.
		if (isRoomHaveCamera(currentRoomType) == -1) {
			transform.position = Global.positonInRoom[(int)currentRoomType - 1];
			if (monsterType == MonsterType.CLOWN) {
				animation.Play("idle");
			}
			return;
		}
		
		switch (monsterType) {
		case MonsterType.RABBIT:
			transform.position = Global.rabbitPositionInRoom[isRoomHaveCamera(currentRoomType)];
			transform.eulerAngles = Global.rabbitRotationInRoom[isRoomHaveCamera(currentRoomType)];
			animation.Play(Global.rabbitAnimationName[isRoomHaveCamera(currentRoomType)]);
		    break;
		case MonsterType.MONKEY:
			transform.position = Global.monkeyPositionInRoom[isRoomHaveCamera(currentRoomType)];
			transform.eulerAngles = Global.monkeyRotationInRoom[isRoomHaveCamera(currentRoomType)];
			animation.Play(Global.monkeyAnimationName[isRoomHaveCamera(currentRoomType)]);
		    break;
		case MonsterType.CLOWN:
			transform.position = Global.clownPositionInRoom[isRoomHaveCamera(currentRoomType)];
			transform.eulerAngles = Global.clownRotationInRoom[isRoomHaveCamera(currentRoomType)];
			animation.Play(Global.clownAnimationName[isRoomHaveCamera(currentRoomType)]);
		    break;
		case MonsterType .GIRL:
			transform.position = Global.girlPositionInRoom[isRoomHaveCamera(currentRoomType)];
			transform.eulerAngles = Global.girlRotationInRoom[isRoomHaveCamera(currentRoomType)];
			animation.Play(Global.girlAnimationName[isRoomHaveCamera(currentRoomType)]);
		    break;
		// Any other type uses the rabbit position table.
		default:
			transform.position = Global.rabbitPositionInRoom[isRoomHaveCamera(currentRoomType)];
			if (monsterType == MonsterType.CLOWN 
					&& currentRoomType == RoomType.BEDROOM_1) {
			    transform.position = MathHelper.setX(transform.position, 20.09839f);
			}
		    break;
		}
	}
	
	public void moveWhileUserHide() {
		refreshPosition();
	}
	
	public void reachUserRoom() {
		Instance<MainCamera>.instance.stateMachine.reachUserRoom(this);
	}
	
	public virtual void attack() {
		// Does nothing while the camera is already being attacked.
		if (Instance<MainCamera>.instance.stateMachine.isInState(MainCameraStateBeingAttacked.getInstance())) {
			return;
		}
		
		// Hiding in the mask costs one mask prop when the attack lands.
		if (Instance<MainCamera>.instance.stateMachine.isInState(MainCameraStateHideInMask.getInstance())) {
		   UIPlaying.instance.reduceOnePorp(Property.MASK);
		}
				
		// The type is stored on the shared state object before the change, so it is already set
		// when that state is entered.
		MainCameraStateBeingAttacked.getInstance().monsterType = monsterType;
		Instance<MainCamera>.instance.stateMachine.changeState(MainCameraStateBeingAttacked.getInstance());
	}
	
	public virtual void forceAttack() {
		if (isFroceAttack) {
			return;
		}
		
		// The rabbit does not force an attack while the computer battery is at zero or below.
		if (monsterType == MonsterType.RABBIT 
			 && Instance<TimeController>.instance.batteryNum_Computer <= 0) {
			return;
		}
		
		isFroceAttack = true;
		
		if (Global.isLog) {
			Debug.Log(monsterType + " force attack");
		}
		
		Instance<MainCamera>.instance.stateMachine.forceAttack(monsterType);
	}
	
	protected int isRoomHaveCamera(RoomType roomType) {
		// Returns the first matching position in Global.hasCameraRooms, or -1 when the room has no
		// camera.
		for (int i = 0; i < Global.hasCameraRooms.Length; i++) {
			if (roomType == Global.hasCameraRooms[i]) {
				return i;
			}
		}
		
		return -1;
	}
}
