/*
 * Base MonoBehaviour for race cars: it keeps speed, boost, hit, jump, fly and flicker state, and
 * Update runs hitBySpeed and then jumping every frame, with Start and Update left virtual for
 * subclasses. Raycasts against the Wall layer give the road angle and the distances to the side
 * walls, and a raycast against the Road layer tells whether road lies under the car. The N2O boost
 * runs as a coroutine whose timer applyN2O refreshes while it is active. Waypoint helpers read the
 * doors of MatchControllderBase.currentMatchController, and resetCar puts the car back at a named
 * track trigger.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class CarBase : MonoBehaviour {
	public MatchInfo matchInfo;
	// Laps passed: -1 until the car crosses the start line, then raised by each Lap gate.
	public int curLap=-1;
	// LAPNUM of the last Lap gate the car passed.
	public int lapcount;
	public bool isRestart = false;	
	public Transform carTransform;
	public float speedUp = 70;

	public int itemIndex=-1;

	/// <summary>
	/// Forward speed; hits, crashes and resets set it to 0.
	/// </summary>
	public float currentSpeed=10;
	// Top speed: the cruise cap of the player car (its upgrade), the configured top speed of an AI car.
	public float maxSpeed;

	public bool isModel=false;
	protected bool isPlayer=true;
	public CarColor colorInfo;  
	public bool isUsingN2O=false;
    public CarColor carColor;
	public bool isHitByN2O=false;
	// Set while a shield skill covers the car; thunder does not hit it then.
	public bool isShield=false;
	public bool isShowing=false;
	public SkillController skillController;
	protected float horizontalSpeed;
	public GameObject[] fireParticleList;
	public Transform carBodyTransform;

	public Vector3 carStartPosition;
	public Vector3 lastPosition;

	private float resumeFlyTimer;
	public bool isInJump=false;
	private Vector3 jumpingHeight;

	protected CarCamera camera;
	private bool isFlickering;
	protected GameObject spotArrows;

	private float particleATime=0;

	public bool isYunSu=false;
	private float yunsuTime;
	private Vector3 yunsuDir;
	public float recovryFlyTime=10;
	public float fallForce=-3;

	/// <summary>
	/// Guards setFly so it acts once until stopFly clears it.
	/// </summary>
	public bool hasStopFly;
	/// <summary>
	/// Accumulated boost fraction that addBrokeSpeed raises and subBrokeSpeed lowers.
	/// </summary>
	public float broke;
	protected float wayRoadAngle;
	protected bool isHit;

	/// <summary>
	/// Flicker state: showCount counts toggles, and a toggle happens once more than everyTime
	/// seconds have built up in everyTimer.
	/// </summary>
	private int showCount;
	private int showTime=20;
	private float everyTimer;
	private float everyTime=0.1f;
	protected ItemConfig wuDiConfig;

	protected ItemConfig speedUpConfig;
	public NewMatchUI matchUI;

	/// <summary>
	/// Start time of the current N2O window; ApplySpeedUp ends the boost speedUpTime seconds after
	/// it.
	/// </summary>
	protected float lastTimeN2O;
	protected float speedUpTime=2;
	public float speedUpRate=1.2f;
	private float lastTimeGetFly;
	private float remainyYunSuTime;

	public bool IsUsingN2O{
		get{
			return isUsingN2O;
		}
	}

	// Checkpoints in one lap, for the race value lap * trackDistance + checkpoint index.
	public int trackDistance{
		get{
			return MatchTrackTrigger.maxIndex+1;
		}
	}

	// True while the car runs above its top speed (a boost); the HUD shows the speed in red then.
	public bool isInDrag{
		get{
			return currentSpeed>maxSpeed;
		}
	}

	// Use this for initialization
	protected virtual void Start () {
		matchInfo = GetComponent<MatchInfo>();
	}

	/// <summary>
	/// Stores the duration and rate that ApplySpeedUp reads, but starts no boost itself.
	/// </summary>
	public void setSpeedUP(float time,float rate){
		speedUpTime=time;
		speedUpRate=rate;
	}
	/// <summary>
	/// Returns 90 minus the angle between forward and the normal of the Wall hit along
	/// transform.right within 1000 units. A wall parallel to the car gives 90 and so 0; forward 80
	/// degrees from the normal gives 10. No hit also returns 0.
	/// </summary>
	public float getRoadAngle(){
		RaycastHit hit;
		if(Physics.Raycast(transform.position,transform.right, out hit,1000, (1 << LayerMask.NameToLayer("Wall")))){
			Vector3 normal =hit.normal;
			float angle=Mathf.Acos(Vector3.Dot(transform.forward.normalized,normal.normalized))*Mathf.Rad2Deg;
			
			return 90-angle;
		}else{
			return 0;
		}
	}

	/// <summary>
	/// Turns the car toward the door after matchInfo.index, moved sideways by offset along the
	/// door's right axis. An index past doors.Length wraps to door 2, and Slerp at 5*deltaTime
	/// turns the car gradually over frames.
	/// </summary>
	protected void moveToWayPoint(float offset=0){
		int currentIndex=matchInfo.index+1;
		if(currentIndex>MatchControllderBase.currentMatchController.doors.Length){
			currentIndex=2;
		}
		Transform way=MatchControllderBase.currentMatchController.getDoor(currentIndex);
		if(way!=null){
			Vector3 wayPos=way.position+way.right*offset;
			float x=wayPos.x;
			wayPos=new Vector3(wayPos.x,0,wayPos.z);
			transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(wayPos-transform.position),5*Time.deltaTime);
		}
	}


	/// <summary>
	/// Same wall-angle measure as getRoadAngle(), taken from the given transform.
	/// </summary>
	public float getRoadAngle(Transform car){
		RaycastHit hit;
		if(Physics.Raycast(car.position,car.right, out hit,1000, (1 << LayerMask.NameToLayer("Wall")))){
			Vector3 normal =hit.normal;
			float angle=Mathf.Acos(Vector3.Dot(car.forward.normalized,normal.normalized))*Mathf.Rad2Deg;
			
			return 90-angle;
		}else{
			return 0;
		}
	}
	public bool isZhuangJi=false;
	private float zhuangjiTime;
	/// <summary>
	/// Ignored while isInJump is set. It scales speed by the factor (100 becomes 80 at 0.8) and
	/// holds isInJump for 0.2 seconds through zhuang, which also blocks repeated calls.
	/// </summary>
	public void startZhuang(float speed=0.8f){
		if(isInJump){
			return;
		}
		zhuangjiTime = Time.time;
		isInJump = true;
		currentSpeed = currentSpeed*speed;
		StartCoroutine(zhuang());
	}

	// Crash sound of a car rammed by another.
	public void X_CarSoundToChangeGear(){
		SoundController.instance.PlayEffectSound("crash-edit01",false,100,false,true);
	}

	public IEnumerator zhuang(){
		while(Time.time - zhuangjiTime<0.2f){
			yield return 0;
		}
		isInJump=false;
	}
	/// <summary>
	/// Returns -1, 0 or 1 from the yaw change between the current door and the next. An index at or
	/// past doors.Length counts as door 0, and the next index wraps. Current 350 and next 10 give
	/// (880%360)-180 = -20, so 1; current 10 and next 350 give 20, so -1. Changes under 7 degrees
	/// give 0.
	/// </summary>
	public int getRoadDir(){
		int currentIndex;
		if(matchInfo.index>=MatchControllderBase.currentMatchController.doors.Length){
			currentIndex=0;
		}else{
			currentIndex=matchInfo.index;
		}
		int nextIndex=currentIndex+1;
		
		if(nextIndex>=MatchControllderBase.currentMatchController.doors.Length){
			nextIndex-=MatchControllderBase.currentMatchController.doors.Length;
		}
		
		
		Vector3 rodeDir = MatchControllderBase.currentMatchController.doors[nextIndex].transform.forward;
		Vector3 forwardDir = MatchControllderBase.currentMatchController.doors[currentIndex].transform.forward;
		float currentDegree = MatchControllderBase.currentMatchController.doors[currentIndex].transform.localEulerAngles.y;
		float nextDegree = MatchControllderBase.currentMatchController.doors[nextIndex].transform.localEulerAngles.y;
		float diff=(currentDegree-nextDegree+540)%360-180;
		
		// The difference is wrapped into -180..180, so a step across 0/360 reads as the small turn
		// it is.
		if( diff>=7){
			return -1;
		}else if(diff<=-7){
			return 1;
		}else{
			return 0; 
		}
	}
	/// <summary>
	/// Like getRoadAngle, but the ray starts 10 units ahead along forward, so it measures the wall
	/// the car is about to reach.
	/// </summary>
	public float getRoad(Transform carBodyTransform){
		RaycastHit hit;
		if(Physics.Raycast(carBodyTransform.position+carBodyTransform.forward*10,carBodyTransform.right, out hit,1000, (1 << LayerMask.NameToLayer("Wall")))){
			Vector3 normal =hit.normal;
			float angle=Mathf.Acos(Vector3.Dot(carBodyTransform.forward.normalized,normal.normalized))*Mathf.Rad2Deg;
			
			return 90-angle;
		}else{
			return 0;
		}
	}
	public float getRoad(){
		
		RaycastHit hit;
		if(Physics.Raycast(transform.position+transform.forward*10,transform.right, out hit,1000, (1 << LayerMask.NameToLayer("Wall")))){
			Vector3 normal =hit.normal;
			float angle=Mathf.Acos(Vector3.Dot(transform.forward.normalized,normal.normalized))*Mathf.Rad2Deg;
			
			return 90-angle;
		}else{
			return 0;
		}
	}
	/// <summary>
	/// Awake runs before Start, so the spawn position is recorded before any movement.
	/// </summary>
	private void Awake(){
		carStartPosition=transform.position;
		hasStopFly=false;
	}

	/// <summary>
	/// Always resets the start time, duration and rate, which extends a running boost. It starts
	/// ApplySpeedUp and returns true only when no boost is active.
	/// </summary>
	public virtual bool applyN2O(float time,float rate){
		lastTimeN2O = Time.time;
		speedUpTime=time;
		speedUpRate=rate;
		if(!isUsingN2O){
			StartCoroutine(ApplySpeedUp());
			return true;
		}else{
			return false;
		}
	}
	// A boost that adds value to the speed at once and holds the raised cap for time seconds
	// through the N2O boost, its rate unchanged. True when a new boost started, false when a
	// running one was only refreshed.
	public virtual bool addCarSpeed(float value,float time){
		currentSpeed+=value;
		return applyN2O(time,speedUpRate);
	}
	/// <summary>
	/// Starts the arc that jumping() advances, with recovryFlyTime as the first upward step;
	/// ignored while one is running.
	/// </summary>
	public void startJump(){
		if(isYunSu)
			return;
		yunsuTime=recovryFlyTime;
		isYunSu=true;
	}

	/// <summary>
	/// Each frame yunsuTime is added to y unscaled by deltaTime and falls by fallForce per second.
	/// From 10 at -3 it turns negative after about 3.3 seconds. Once y drops below 0 it is clamped
	/// to 0 and the arc ends. The shake and crash sound play on a landing only while camera is
	/// still null, since that landing caches it.
	/// </summary>
	public void jumping(){
		if(isYunSu){
			yunsuTime+=fallForce*Time.deltaTime;
			transform.position=new Vector3(transform.position.x,transform.position.y+yunsuTime,transform.position.z);
			if(yunsuTime<0){
				if(transform.position.y<0){
					transform.position=new Vector3(transform.position.x,0,transform.position.z);
					if(camera==null){
						camera=Camera.main.GetComponent<CarCamera>();
						camera.StartShakeByHit(0.8f);
						SoundController.instance.PlayEffectSound("crash-edit01",false,100,false,true);
					}
					isYunSu=false;
				}
			}
		}
	}
	/// <summary>
	/// Distance to the Wall along transform.right within 200 units, or 0 when none is hit;
	/// getRightRoad casts along -right.
	/// </summary>
	protected float getLeftRoad(){
		RaycastHit hit;
		if(Physics.Raycast(transform.position,transform.right, out hit,200, (1 << LayerMask.NameToLayer("Wall")))){
			return hit.distance;
		}else{
			return 0;
		}
	}
	protected float getRightRoad(){
		RaycastHit hit;
		if(Physics.Raycast(transform.position,-transform.right, out hit,200, (1 << LayerMask.NameToLayer("Wall")))){
			return hit.distance;
		}else{
			return 0;
		}
	}
	protected float getLeftRoad(Transform car){
		RaycastHit hit;
		if(Physics.Raycast(car.position,car.right, out hit,200, (1 << LayerMask.NameToLayer("Wall")))){
			return hit.distance;
		}else{
			return 0;
		}
	}
	protected float getRightRoad(Transform car){
		RaycastHit hit;
		if(Physics.Raycast(car.position,-car.right, out hit,200, (1 << LayerMask.NameToLayer("Wall")))){
			return hit.distance;
		}else{
			return 0;
		}
	}
	/// <summary>
	/// While broke is under 0.3, each call adds 0.03 to it, raises currentSpeed by 3 percent and
	/// adds 3 percent of horizontalSpeed to speedUp, so about ten calls reach the cap.
	/// </summary>
	public void addBrokeSpeed(){
		if(broke<0.3f){
			broke+=0.03f;
			speedUp+=horizontalSpeed*0.03f;
			currentSpeed+=currentSpeed*0.03f;
		}
	}
	
	/// <summary>
	/// Undoes addBrokeSpeed in 2 percent steps while broke is above 0.
	/// </summary>
	public void subBrokeSpeed(){
		if(broke >0){
			broke-=0.02f;
			speedUp-=horizontalSpeed*0.02f;
			currentSpeed-=currentSpeed*0.02f;
		}
	}
	/// <summary>
	/// Stops the car for hitTime seconds; hitBySpeed clears the state. A hit that lands during that
	/// time is ignored and does not extend it.
	/// </summary>
	public virtual void subCarSpeed(float verticalSpeed,float hitTime =1){
		if(isBeHitBySpeed)
			return;
		isBeHitBySpeed=true;
		currentSpeed = 0;
		beHitTimer=0;
		hitBySpeedTime = hitTime;
	}
	protected float beHitTimer=0;
	protected float hitBySpeedTime;
	public bool isBeHitBySpeed;
	/// <summary>
	/// Clears isHit together with isBeHitBySpeed once the hit time has passed.
	/// </summary>
	private void hitBySpeed(){
		if(isBeHitBySpeed){
			beHitTimer+=Time.deltaTime;
			if(beHitTimer >= hitBySpeedTime){
				beHitTimer=0;
				isBeHitBySpeed = false;
				isHit = false;
			}
		}

	}

	/// <summary>
	/// Runs while isUsingN2O stays true and the window is open, so clearing isUsingN2O elsewhere
	/// ends the boost on the next frame. While NewMatchUI.isJishi is set, lastTimeN2O is reset each
	/// frame, which pauses the timer and hides the flames.
	/// </summary>
	private IEnumerator ApplySpeedUp(){
		isUsingN2O=true;
		ShowN2OEffect(true);
		while(isUsingN2O && Time.time-lastTimeN2O < speedUpTime){
			if(NewMatchUI.isJishi){
				lastTimeN2O=Time.time;
				ShowN2OEffect(false);
			}else{
				ShowN2OEffect(true);
			}
			yield return 0;
		}
		ShowN2OEffect(false);
		isUsingN2O=false;
	}
	public void ShowN2OEffect(bool isShow){
		
		for(int i=0;i<fireParticleList.Length;i++){
			fireParticleList[i].SetActive(isShow);

		}

	}
	/// <summary>
	/// Pushes the car forward at 10 units per second for 0.1 seconds.
	/// </summary>
	public void shake(){
		particleATime=Time.time;
		StartCoroutine(startShake());
	}

	public IEnumerator  startShake(){
		while(Time.time-particleATime<0.1f){

			transform.position=transform.position+transform.forward*10*Time.deltaTime;
			yield return 0;
		}
		particleATime=Time.time;
	}
	/// <summary>
	/// Nudges the body 0.05 forward per frame for 0.1 seconds after particleATime, then snaps it
	/// back to its local origin.
	/// </summary>
	public IEnumerator stopShake(){
		while(Time.time-particleATime<0.1f){
			carBodyTransform.localPosition = carBodyTransform.localPosition+carBodyTransform.localRotation*Vector3.forward*0.05f;
			yield return 0;
		}
		carBodyTransform.localPosition=Vector3.zero;
		
	}
	/// <summary>
	/// In kill and PAOKU matches each call that gets past the guard adds one to finishedBox. It
	/// stores the time that flySpeed measures against.
	/// </summary>
	public void setFly(){
		if(hasStopFly)
			return;
		hasStopFly=true;
		if(MatchManager.matchType == MatchType.KILL_MATCH || MatchManager.matchType == MatchType.PAOKU_MATCH){
			MatchManager.Instance.current.finishedBox ++;
		}
		matchUI=UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
		lastTimeGetFly = Time.time;
	}
	/// <summary>
	/// Moves the car along yunsuDir, tilts it 50 degrees and adds 50 degrees of yaw per call, then
	/// calls stopFly after 1 second.
	/// </summary>
	public void flySpeed(){
		transform.Translate(yunsuDir*Time.deltaTime*10);
		float y=transform.localEulerAngles.y+50;
		transform.localEulerAngles=new Vector3(50,y,0);
		if(Time.time-lastTimeGetFly>1){
			stopFly();
		}
	}
	public void stopFly(){
		currentSpeed=0;
		hasStopFly = false;
	}
	/// <summary>
	/// Puts the car at the track_trigger object for its checkpoint index, at least 1, with y set to
	/// 0 and the trigger's rotation. It then zeroes speed and starts the arrow flicker.
	/// </summary>
	public void resetCar(){
		timerForResetPlace=0;
		int wayIndex = 0;
		if(matchInfo ==null){
			matchInfo=transform.GetComponent<MatchInfo>();
		}
		wayIndex=matchInfo.index;
		if(wayIndex<1){
			wayIndex=1;
		}
		GameObject way=GameObject.Find("track_trigger_"+wayIndex);
		transform.localEulerAngles=way.transform.localEulerAngles;
		transform.position=new Vector3(way.transform.position.x,0,way.transform.position.z);
		wayRoadAngle=0;
		currentSpeed=0;
		setFlicker();
	}

	protected void  resetPlace(){
		float height=getBottomHeight();

		// A return of 0 means no Road surface was found under the car; only after 0.5 seconds in a
		// row without road is the car put back on the track.
		if(getBottomHeight()==0){
			timerForResetPlace+=Time.deltaTime;
			if(timerForResetPlace>0.5f){
				resetCar();
			}
		}else{
			timerForResetPlace=0;
		}
	}

	/// <summary>
	/// The ray starts 10 units above the car and looks down 200 units on the Road layer. Road level
	/// with the car returns 10, and no road returns 0.
	/// </summary>
	protected float getBottomHeight(){
		RaycastHit hit;
		if(Physics.Raycast(transform.position+transform.up*10,-transform.up, out hit,200, (1 << LayerMask.NameToLayer("Road")))){
			return hit.distance;
		}else{
			return 0;
		}
	}



	private bool isResetCar=false;
	private float timerForResetPlace=0;
	private int showTimer;
	public void setFlicker(){
		if(!isFlickering){
			isFlickering=true;
		}
	}


	/// <summary>
	/// Toggles spotArrows every time more than 0.1 seconds have built up. After 21 toggles it
	/// leaves the arrows on and stops flickering.
	/// </summary>
	private void Flicker(){
		if(!isFlickering){
			return;
		}
		if(showCount>showTime){
			everyTimer=0f;
			showCount=0;
			spotArrows.SetActive(true);
			isFlickering = false;
		}else{
			everyTimer+=Time.deltaTime;
			if(everyTimer>everyTime){
				showCount++;	
				everyTimer=0;
				if(spotArrows.activeSelf){
					spotArrows.SetActive(false);
				}else{
					spotArrows.SetActive(true);
				}
			}
		}
	}

	protected void OnControllerColliderHit(ControllerColliderHit hit){
	}

	// Update is called once per frame
	protected virtual void Update () {
		hitBySpeed();
		jumping();
	}
}
