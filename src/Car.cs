/*
 * Drives a race car each frame from touch, tilt or keyboard steering. Start builds the car model,
 * its upgrade stats, the CarCheshen mover and the effect objects when a player and car config
 * exist. Update reads input and poses carColor's parts. FixedUpdate runs the drift step held in
 * driftType, then steering, the speed ramp and the move. A drift runs autoDrift → startDrift each
 * tick → closeDrift → stopDrift, sharing m_Drift, m_driftRotY and m_PiaoyiTime. Wall contacts call
 * brokeWall, and protectForPassWall clears isPassWall later; boosts from addCarSpeed show blur and
 * speed lines while isUsingN2O stays set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Car : CarBase
{
	private const float CONST_DRIFT_CLOSE_TIME = 0.3f;
	private const float DRIFT_TIME = 3f;
	/// <summary>
	/// The speed cap while boosting, set by UpdateDrag as maxSpeed times PIAOTAN_MAX_WATER.
	/// </summary>
	private float m_curMaxSpeed;
	public bool isSlowDown = false;
	private float m_slowDownStartTime;
	private float m_ZhilipiaoyiStartTime = 0f;
	private float m_PiaoyiTime = 0f;
	private float timeCount;
	private float m_PiaoyiStartTime = 0f;
	private float m_DriftEndTime;
	public bool isPiaoyi;
	// Drift pads leave the car alone while it is in the ronghe state.
	public bool ronghe;
	// The side of the drift pad: while isPiaoyi, steering that way is ignored (ApplySteer).
	public bool m_angleJudge;
	// A drift is running: autoDrift sets it, closeDrift clears it.
	public bool m_Drift;
	// Drifting is switched off: autoDrift does nothing and a drift earns no boost.
	private bool isno_drift;
	private float m_randTime = 0f;
	private RadialBlurLow m_blurEffect;
	/// <summary>
	/// Rate handed to carcheshen.turnAngle on every FixedUpdate outside the countdown.
	/// </summary>
	public float steerRotSpeed;
	public float driftMaxDelta;
	public float driftInitTheta2 = 0f;
	private float m_changeSpeedTime;
	private Transform transCarBody;
	// The car model instantiated in Start, and its transform, which turns while drifting.
	private GameObject carModel;
	private Transform transformCarHolder;
	private TouchInputProvider ctrlTouch;
	private AccelerationInputProvider ctrlAcceleration;
	public CharacterController carController;
	/// <summary>
	/// The car's own transform, cached in Start and passed to every carcheshen move.
	/// </summary>
	private Transform transBase;
	private bool driftDongliFlag;
	private int i_wallcount;
	private float m_PandiAngle;
	private Skidmarks m_skidmarks;
	private Transform speedUpEffectTrans;
	private Transform speedUpEffectWindTrans;
	private Transform trans_JishiN2O;
	private RadialBlurLow m_radialBlur;
	private GameObject objSpeedUp;
	private GameObject objSuperRush;
	private GameObject objspeedlinehunsha;
	private GameObject slsudu;
	private Animation objSpeedUpAnimation;
	private ParticleSystem m_psN2Ojishi;
	private GameObject[] carGrassPs;
	private Vector3 rot_OriTrail = Vector3.zero;
	private float m_deltaAdd = 0f;
	private float m_pandingAdd = 0f;
	private float m_jishiTime;
	private float m_driftFlagTime;
	private MatchControllderBase curMatch;
	private bool m_jishiflag;
	public bool jishiFlag;
	/// <summary>
	/// Local yaw of the model during a drift: startDrift pushes it to at most ±m_DriftAngle, and
	/// stopDrift brings it back to 0.
	/// </summary>
	public float m_driftRotY;
	private float i_DriftTimes;
	/// <summary>
	/// Raw steering read in GetInput; InputSteer copies it, but in the editor InputSteer is pushed
	/// to a magnitude of at least 0.8.
	/// </summary>
	public float steerValue;
	public float InputSteer;
	// Steering assist input from AIMotorMapping.
	public float aIAccel;
	// Side-step state of CarCheshen.turnAngle: off the centre line at speed and steered that way,
	// the turn grows with the distance to the centre line until the steering is let go.
	public bool IState;
	// The camera pulls out (CarCamera.speedEffect) while this is set.
	public bool Pause;
	// The last checkpoint touched lies behind the one before (MatchInfo): the car runs backwards.
	public bool isForword;
	// Set while the car is held still; restart() lets it go on.
	public bool isStopped;
	// Rammed a car from behind (BrokeFly) / out of the race.
	public bool A_ExplosionSelf;
	public bool A_IsEliminated;
	public AIDriverController ai;
	private GameObject behindGo;
	public GameObject transSpeedUp;
	public GameObject transSpeedUp_L;
	private float m_wallTime;
	private bool m_hitFlag;
	private bool m_hitLeftFlag;
	private bool m_rushFlag;
	private float m_rushTime;
	private int m_hitCount;
	private AIMotorMapping aiMotor;
	public GameObject tagObj;
	private float firtime;
	private GameObject _brokeWall;
	private GameObject _brokeWallLeft;
	private float m_btime = 0f;
	private GameObject skidmarkObj;
	private float m_passWallTime;
	/// <summary>
	/// Upgrade config from GameFacadeManager; it stays null when Start finds no player or car
	/// config, which updateLianXu allows for.
	/// </summary>
	private QianghuaConfig m_qianghua;
	// N2O upgrade: boost time and the multiplier on the top speed while boosting.
	private float m_n2oTime;
	/// <summary>
	/// Also scales the acceleration while boosting; it is danqiSpeed / 10, so danqiSpeed 15 gives
	/// 1.5.
	/// </summary>
	private float PIAOTAN_MAX_WATER = 1f;
	// The car scrapes a wall (brokeWall); protectForPassWall clears it a second after the sparks end.
	private bool isPassWall;
	// The car passes through a layer: Update hands it to GuocengNum and FixedUpdate leaves it alone.
	private bool layeryingsenstate;
	private bool brokeWallFlag = false;
	public bool isDriftFlag2 = false;
	/// <summary>
	/// The drift step FixedUpdate calls each tick: driftIdle from Start, startDrift from autoDrift,
	/// stopDrift from closeDrift.
	/// </summary>
	private driftMethod driftType;
	/// <summary>
	/// Start points it at driftIdle; FixedUpdate calls it before the drift timeout check.
	/// </summary>
	private driftMethod sbrift;
	public Vector3 Steerpoint;
	private ICarControl carcheshen;
	private float curangle;
	private float _cacheRotation;
	private GameObject passwalleffectobj;
	private Object effectPasswallToubi;
	private bool lighttag;
	private float startLightTime;
	private float beginRotate;
	public InputType curInputType;
	/// <summary>
	/// Lower bound on m_DriftAngle in autoDrift; with the upper bound also 35, every drift ends
	/// with m_DriftAngle 35 (road angle 3 gives w 15, raised to 35).
	/// </summary>
	private int DRIFT_STEP_ANGLE = 35;
	/// <summary>
	/// Acceleration per second in UpdateDrag; Start replaces it with acc / 10.
	/// </summary>
	public float m_accValue = 10f;
	public float m_accDuration = 2f;
	public float m_accRate = 2f;
	public float m_minSpeed = 25f;
	public float pandingtime = 0.6f;
	/// <summary>
	/// Degrees per second at which the drift yaw moves; Start takes piaoyiR, or 100 when that is 0.
	/// </summary>
	private int m_rotateRange = 20;
	public float m_DriftAngle = 45f;
	/// <summary>
	/// Which spark side protectForPassWall waits on: brokeWall sets it true for the right and false
	/// for the left.
	/// </summary>
	public bool funZhilihuatag = true;
	private float m_driftDelta = 30f;
	private bool m_bJishiFlag = true;
	public int m_curBreakCoinCount = 1;
	public float driftJudgeTime = 0.6f;
	private Vector3 m_driftOffset = Vector3.zero;
	private int m_wallMaxCount = 3;
	public float lightDuration = 1.5f;
	private List<Transform> tailLights = new List<Transform>();
	private Vector3 p2 = new Vector3(0f, -30f, 0f);
	private Vector3 p3 = new Vector3(0f, 30f, 0f);

	/// <summary>
	/// Calling it again while lit moves startLightTime forward, so every running runLight keeps the
	/// light on until 1.5 s after the latest call.
	/// </summary>
	public void startLight()
	{
		lighttag = true;
		startLightTime = Time.time;
		StartCoroutine(runLight());
	}
	
	private IEnumerator runLight()
	{
		// Calls openLight every frame until lighttag is cleared or 1.5 s pass, then closes the
		// light.
		while (lighttag && Time.time - startLightTime < 1.5f) {
			carColor.openLight();
			yield return 0;
		}
		lighttag = false;
		carColor.closeLight();
	}
	
	private void Start()
	{
		// A free object that follows the car's position each Update; autoDrift reads the road
		// angle from it.
		tagObj = new GameObject();
		tagObj.name = "tagObj";
		tagObj.transform.forward = base.transform.forward;
		effectPasswallToubi = Resources.Load(ResourcePathDefine.effectPath + "Effect_chijinbi");
		// Both delegates start at driftIdle so FixedUpdate can call them before any drift has
		// begun.
		sbrift = driftType = new driftMethod(driftIdle);
		curMatch = MatchManager.Instance.current;
		transBase = base.transform;
		// carcheshen, carColor, transformCarHolder and m_qianghua are only set inside this branch,
		// and Update, FixedUpdate and the drift steps use them.
		if (Player.GetInstance() != null) {
			CarConfig c = null;
			// A testCarID other than -1 picks that car; otherwise the car type saved in
			// PlayerPrefs is used.
			if (Player.GetInstance().UserMod.equipParts.testCarID != -1) {
				c = ConfigManager.GetInstance()._carsCfgs.GetCfg(((uint)(Player.GetInstance().UserMod.equipParts.testCarID)));
			} else {
				c = ConfigManager.GetInstance()._carsCfgs.GetCfg(((uint)(PlayerPrefs.GetInt("cartype"))));
			}
			if (c != null) {
				carModel = (GameObject)Instantiate(Resources.Load(ResourcePathDefine.carPath + c.model));
				carModel.transform.parent = transBase;
				carModel.transform.localPosition = Vector3.zero;
				carModel.transform.localRotation = Quaternion.identity;
				carModel.transform.localScale = Vector3.one;
				// Instantiate names the copy with a "(Clone)" suffix, so this finds the model just
				// created.
				transformCarHolder = base.transform.Find(c.model + "(Clone)");
				transformCarHolder.gameObject.layer = LayerMask.NameToLayer("Car");
				initLight();
				carColor = carModel.GetComponent<CarColor>();
				carColor.closeLight();
				m_qianghua = GameFacadeManager.Instance.getCarQianghuaConfig();
				if(m_qianghua.eatcoin==0){
					m_curBreakCoinCount=1;
					}else{
					m_curBreakCoinCount = m_qianghua.eatcoin;	
					}
				// Upgrade values are kept in tenths, apart from speed: acc 150 gives m_accValue
				// 15.
				m_n2oTime = m_qianghua.danqiTime / 10f;
				PIAOTAN_MAX_WATER = m_qianghua.danqiSpeed / 10f;
				m_accValue = m_qianghua.acc / 10f;
				maxSpeed = m_qianghua.speed;
				carController = base.GetComponent<CharacterController>();
				carcheshen = new CarCheshen(carController, this, c);
				m_rotateRange = c.piaoyiR == 0 ? 100 : c.piaoyiR;
			}
			curInputType = InputType.Touch;
			// A helper placed 1.5 up and 2 along the car's local z.
			if (behindGo == null) {
				behindGo = new GameObject("behindGo");
				behindGo.transform.parent = this.transform;
				behindGo.transform.localEulerAngles = Vector3.zero;
				behindGo.transform.localPosition = new Vector3(0, 1.5f, 2);
			}
			
			// transSpeedUp and transSpeedUp_L are public and must be set before Start. The two
			// spark copies stay hidden until brokeWall shows the side it hits.
			_brokeWall = Instantiate(Resources.Load(ResourcePathDefine.effectPath + "MU_Collision")) as GameObject;
			_brokeWall.transform.parent = transSpeedUp.transform;
			_brokeWall.transform.localPosition = Vector3.zero;
			_brokeWall.transform.localEulerAngles = new Vector3(90, 0, 0);
			_brokeWall.transform.localScale = new Vector3(3, 3, 3);
			_brokeWall.gameObject.SetActive(false);
			
			_brokeWallLeft = Instantiate(Resources.Load(ResourcePathDefine.effectPath + "MU_Collision")) as GameObject;
			_brokeWallLeft.transform.parent = transSpeedUp_L.transform;
			_brokeWallLeft.transform.localPosition = Vector3.zero;
			_brokeWallLeft.transform.localEulerAngles = new Vector3(90, 0, 0);
			_brokeWallLeft.transform.localScale = new Vector3(3, 3, 3);
			_brokeWallLeft.gameObject.SetActive(false);
		}
		
		KKUtils.AddTailLightsEffect(this.transBase, false);
		transCarBody = transBase.GetChild(0);
		currentSpeed = 0f;
		// Upgrade stats set maxSpeed above, so these derived values must be computed after
		// that block. Example: maxSpeed 100 and m_accDuration 2 give m_minSpeed 25 and
		// m_accRate (100 - 25) / 2 = 37.5 per second.
		m_minSpeed = maxSpeed / 4f;
		m_accRate = (maxSpeed - m_minSpeed) / m_accDuration;
		GameObject objectTouch = new GameObject("Input");
		ctrlTouch = objectTouch.AddComponent<TouchInputProvider>();
		ctrlAcceleration = objectTouch.AddComponent<AccelerationInputProvider>();
		// The blur is added with its own settings when the main camera has none, and left off
		// until ApplySpeedUpEffect turns it on.
		m_radialBlur = Camera.main.GetComponent<RadialBlurLow>();
		if (m_radialBlur == null) {
			m_radialBlur = Camera.main.gameObject.AddComponent<RadialBlurLow>();
			m_radialBlur.amount = 0.13f;
			m_radialBlur.shader = (Shader)Resources.Load(ResourcePathDefine.shaderPath + "KKRace_Radial_Blur_Low");
			m_radialBlur.enabled = false;
		}
		
		objSpeedUp = (GameObject)Instantiate(Resources.Load(ResourcePathDefine.effectPath + "BF_SpeedUp"));
		objSpeedUp.transform.parent = this.transform;
		objSpeedUp.transform.localPosition = Vector3.zero;
		objSpeedUp.transform.localRotation = Quaternion.identity;
		objSpeedUp.SetActive(false);
		
		slsudu = (GameObject)Instantiate(Resources.Load(ResourcePathDefine.effectPath + "SpeedLine"));
		slsudu.transform.parent = transformCarHolder;
		slsudu.transform.localPosition = Vector3.zero;
		slsudu.transform.localRotation = Quaternion.identity;
		slsudu.SetActive(false);
		
		objSuperRush = (GameObject)Instantiate(Resources.Load(ResourcePathDefine.effectPath + "SK_SuperRush"));
		objSuperRush.transform.parent = this.transform;
		objSuperRush.transform.localPosition = Vector3.zero;
		objSuperRush.transform.localRotation = Quaternion.identity;
		objSuperRush.SetActive(false);
		
		objspeedlinehunsha = (GameObject)Instantiate(Resources.Load(ResourcePathDefine.effectPath + "BF_SpeedUp"));
		objspeedlinehunsha.transform.parent = this.transform;
		objspeedlinehunsha.transform.localPosition = Vector3.zero;
		objspeedlinehunsha.transform.localRotation = Quaternion.identity;
		objspeedlinehunsha.SetActive(false);
		
		objSpeedUpAnimation = objSpeedUp.animation;
		if (objSpeedUpAnimation != null) {
			objSpeedUpAnimation.playAutomatically = true;
		}
		
		fireParticleList = KKUtils.AddN2OObjs(transform);
		carGrassPs = KKUtils.AddGrassObjs(transform);
		
		// Skid marks hang under the model's "piaoyi" child and are shown only while startDrift
		// runs.
		Transform trasn_piaoyi = UnityUtils.FindTargetChildInHierarchy(transformCarHolder, "piaoyi");
		skidmarkObj = Instantiate(Resources.Load(ResourcePathDefine.effectPath + "Skidmarks")) as GameObject;
		skidmarkObj.transform.parent = trasn_piaoyi;
		skidmarkObj.transform.localPosition = Vector3.zero;
		skidmarkObj.transform.localEulerAngles = Vector3.zero;
		skidmarkObj.SetActive(false);
		// Puts the car at height 0; FixedUpdate does the same on every tick.
		this.transform.position = new Vector3(this.transform.position.x, 0, this.transform.position.z);
	}
	
	private void driftIdle()
	{
	}
	
	/// <summary>
	/// Runs each FixedUpdate of a drift, turning the model toward ±m_DriftAngle. With m_rotateRange
	/// 100 and a 0.02 s tick, right steering adds 2 degrees a tick and reaches 35 after 18 ticks.
	/// With no steering the yaw holds.
	/// </summary>
	private void startDrift()
	{
		skidmarkObj.SetActive(true);
		Vector3 angles = Vector3.zero;
		// Steering left scales the rotation rate by currentSpeed / 100 while steering right does not,
		// so at speed 50 the left swing is half as fast as the right.
		if (InputSteer < 0) {
			m_driftRotY -= m_rotateRange * Time.deltaTime * (currentSpeed / 100f);
			if (m_driftRotY < -m_DriftAngle) {
				m_driftRotY = -m_DriftAngle;
			}
		} else if (InputSteer > 0) {
			m_driftRotY += m_rotateRange * Time.deltaTime;
			if (m_driftRotY > m_DriftAngle) {
				m_driftRotY = m_DriftAngle;
			}
		}
		angles = new Vector3(0, m_driftRotY, 0);
		transformCarHolder.localEulerAngles = angles;
		// Drift time counted here decides the boost stopDrift pays.
		m_PiaoyiTime += Time.deltaTime;
	}
	
	public override void subCarSpeed(float value, float time = 1)
	{
		// Any slowdown also ends a drift; closeDrift does nothing when none runs.
		base.subCarSpeed(value, time);
		closeDrift();
	}
	
	public void stopDrift()
	{
		skidmarkObj.SetActive(false);
		Vector3 angles = Vector3.zero;
		// A drift longer than 0.7 s pays a boost of at least 1, or its length beyond 1 s: 0.8 s
		// gives 1, 2.5 s gives 2.5. Clearing m_PiaoyiTime next means the boost is paid once per
		// drift.
		if (!isno_drift && m_PiaoyiTime > 0.7f) {
			float scale = m_PiaoyiTime < 1f ? 1f : m_PiaoyiTime;
			SoundController.instance.PlayEffectSound("acceleration-edit01", false, 100f, false, true);
			addCarSpeed(1f * scale, 1.4f);
		}
		m_PiaoyiTime = 0f;
		// The yaw unwinds at the same rates startDrift used. When it crosses 0 it snaps there and
		// returns, so later ticks return early and leave the body alone.
		if (m_driftRotY < 0) {
			m_driftRotY += m_rotateRange * Time.deltaTime * (currentSpeed / 100f);
			if (m_driftRotY > 0) {
				m_driftRotY = 0;
				angles = new Vector3(0, m_driftRotY, 0);
				transformCarHolder.localEulerAngles = angles;
				return;
			}
		} else {
			m_driftRotY -= m_rotateRange * Time.deltaTime;
			if (m_driftRotY < 0) {
				m_driftRotY = 0;
				angles = new Vector3(0, m_driftRotY, 0);
				transformCarHolder.localEulerAngles = angles;
				return;
			}
		}
		angles = new Vector3(0, m_driftRotY, 0);
		transformCarHolder.localEulerAngles = angles;
		// While the yaw unwinds, the body turns toward its yaw plus the road angle. It starts from
		// the _cacheRotation that closeDrift stored and covers 3·dt of the gap each tick.
		float roadAngle = getRoadAngle();
		float targetAngle = base.transform.localEulerAngles.y + roadAngle;
		_cacheRotation = Mathf.Lerp(_cacheRotation, targetAngle, Time.deltaTime * 3);
		base.transform.rotation = Quaternion.AngleAxis(_cacheRotation, base.transform.up);
	}
	
	delegate void driftMethod();
	
	private void initLight()
	{
		// Collects every child whose name contains "carlight"; it needs transformCarHolder, so
		// Start calls it after the model exists.
		Transform[] trans = transformCarHolder.GetComponentsInChildren<Transform>();
		for (int i = 0; i < trans.Length; i++) {
			if (trans[i].name.Contains("carlight")) {
				tailLights.Add(trans[i]);
			}
		}
	}
	
	public void openEatEffect()
	{
		SoundController.instance.PlayEffectSound("C17-coinsmall", false, 100f, false, true);
		// Spawns the coin effect under the car, turned 100 degrees on z, and leaves its removal to
		// an AutoDestroySkill with destroyTime 2.
		passwalleffectobj = Instantiate(effectPasswallToubi) as GameObject;
		passwalleffectobj.transform.parent = base.transform;
		passwalleffectobj.transform.localPosition = Vector3.zero;
		passwalleffectobj.transform.localEulerAngles = new Vector3(0, 0, 100);
		AutoDestroySkill autoDestroy = passwalleffectobj.AddComponent<AutoDestroySkill>();
		autoDestroy.destroyTime = 2;
	}

	// Coins per break: the upgrade's eatcoin (at least 1) for each object of the current run of
	// breakables (MatchControllderBase.lianXu), so a reset run gives the plain count again.
	public void updateLianXu()
	{
		int eat = (m_qianghua == null || m_qianghua.eatcoin == 0) ? 1 : m_qianghua.eatcoin;
		// For example, eatcoin 2 with lianXu 3 gives 2 × 4 = 8 coins.
		m_curBreakCoinCount = eat * (MatchControllderBase.currentMatchController.lianXu + 1);
	}
	
	public void chanceKillMatchSpeed()
	{
		// Every 5 s of calls the ramp is taken again. The counter is reset to 0, so time past 5 s
		// is dropped: 5.01 s starts the next wait from 0.
		m_changeSpeedTime += Time.deltaTime;
		if (m_changeSpeedTime >= 5f) {
			m_changeSpeedTime = 0;
			ChangeStartEndPoint();
		}
	}

	// The kill match changes the car's speed: the start (m_minSpeed) and end (top speed) of its
	// acceleration ramp are taken again from the current top speed, as Start does.
	private void ChangeStartEndPoint()
	{
		m_minSpeed = maxSpeed / 4f;
		m_accRate = (maxSpeed - m_minSpeed) / m_accDuration;
	}

	public void restart()
	{
		isStopped = false;
	}
	
	public void destroyObj()
	{
		// Hides a child found by name under the root; that child must exist, since Find returns
		// null otherwise.
		Transform tmod = base.transform.root.Find("Agera");
		tmod.gameObject.SetActive(false);
	}
	
	protected override void Update()
	{
		if (TaskManager.Instance.isStop)
			return;
		// During the race or countdown, carColor's bl, fl and fr turn on local x at 1500 degrees
		// per second.
		if (MatchControllderBase.currentMatchController.isRacing || MatchControllderBase.currentMatchController.currentState == MatchState.MATCH_STATE_READY_COUNTDOWN) {
			beginRotate += Time.deltaTime * 1500f;
			carColor.bl.transform.localEulerAngles = new Vector3(beginRotate, carColor.bl.localEulerAngles.y, 0);
			carColor.fl.transform.localEulerAngles = new Vector3(beginRotate, carColor.fl.transform.localEulerAngles.y, 0);
			carColor.fr.transform.localEulerAngles = new Vector3(beginRotate, carColor.fr.transform.localEulerAngles.y, 0);
		}
		// The base update runs before the tag, layer and input handling below.
		base.Update();
		protectForPassWall();
		tagObj.transform.position = base.transform.position;
		// tagObj's yaw is offset each frame by the road angle measured on tagObj itself.
		tagObj.transform.localEulerAngles = new Vector3(tagObj.transform.localEulerAngles.x, tagObj.transform.localEulerAngles.y + getRoadAngle(tagObj.transform), tagObj.transform.localEulerAngles.z);
		if (layeryingsenstate) {
			GuocengNum();
			return;
		}
		if (MatchManager.Instance.current != null && MatchManager.Instance.current.isRacing) {
			GetInput();
		}
		// In a kill match the speed ramp is taken from maxSpeed on every frame.
		if (MatchManager.matchType == MatchType.KILL_MATCH) {
			ChangeStartEndPoint();
		}
		if (MatchManager.Instance.current != null && MatchManager.Instance.current.gameOverPostFlag) {
			// After the game ends the speed eases toward 0 by 0.5·dt of itself per frame, about
			// 0.8% a frame at 60 fps.
			currentSpeed = Mathf.Lerp(currentSpeed, 0, 0.5f * Time.deltaTime);
		}
		if (MatchControllderBase.currentMatchController.isRacing || MatchControllderBase.currentMatchController.currentState == MatchState.MATCH_STATE_READY_COUNTDOWN) {
			if (carColor.bl != null && carColor.fl != null) {
				Vector3 wheelAngles;
				// timeCount tracks the time while not drifting. In a drift, the angles autoDrift
				// set (320 or 40) stay for 0.1 s, then flip: 20 for left input, 340 for right, the
				// reverse of normal driving.
				if (!m_Drift) {
					timeCount = Time.time;
					if (InputSteer == 0) {
						wheelAngles = new Vector3(carColor.fl.localEulerAngles.x, 0, 0);
						carColor.fl.localEulerAngles = wheelAngles;
						carColor.fr.localEulerAngles = wheelAngles;
					} else if (InputSteer < 0) {
						wheelAngles = new Vector3(carColor.fl.localEulerAngles.x, 340, 0);
						carColor.fr.localEulerAngles = wheelAngles;
						carColor.fl.localEulerAngles = wheelAngles;
					} else if (InputSteer > 0) {
						wheelAngles = new Vector3(carColor.fl.localEulerAngles.x, 20, 0);
						carColor.fr.localEulerAngles = wheelAngles;
						carColor.fl.localEulerAngles = wheelAngles;
					}
				} else {
					if (Time.time - timeCount > 0.1f) {
						if (InputSteer == 0) {
							wheelAngles = new Vector3(carColor.fl.localEulerAngles.x, 0, 0);
							carColor.fl.localEulerAngles = wheelAngles;
							carColor.fr.localEulerAngles = wheelAngles;
						} else {
							if (InputSteer < 0) {
								wheelAngles = new Vector3(carColor.fl.localEulerAngles.x, 20, 0);
								carColor.fr.localEulerAngles = wheelAngles;
								carColor.fl.localEulerAngles = wheelAngles;
							} else if (InputSteer > 0) {
								wheelAngles = new Vector3(carColor.fl.localEulerAngles.x, 340, 0);
								carColor.fr.localEulerAngles = wheelAngles;
								carColor.fl.localEulerAngles = wheelAngles;
							}
						}
					}
				}
			}
		}
	}

	private void protectForPassWall()
	{
		// Only the side named by funZhilihuatag counts. Both timers are called so each keeps its
		// timestamp current. Update and FixedUpdate both call this.
		if (isPassWall) {
			float time1 = zhongShuTime();
			float time2 = fuShuTime();
			if (funZhilihuatag && time1 > 0 && time1 >= 1f) {
				isPassWall = false;
			}
			if (!funZhilihuatag && time2 > 0 && time2 >= 1f) {
				isPassWall = false;
			}
		}
	}

	// Seconds since the sparks of a scrape on the right (positive alignment angle) went out, 0
	// while they show; fuShuTime the same for the left.
	private float zhongShuTime()
	{
		if (_brokeWall.activeSelf) {
			m_wallTime = Time.time;
			return 0;
		}
		return Time.time - m_wallTime;
	}

	private float fuShuTime()
	{
		if (_brokeWallLeft.activeSelf) {
			m_passWallTime = Time.time;
			return 0;
		}
		return Time.time - m_passWallTime;
	}

	// While passing through a layer the car runs straight on at its speed, without input.
	private void GuocengNum()
	{
		carcheshen.Move(transBase, currentSpeed, 0);
	}
	
	private void LateUpdate()
	{
		if (layeryingsenstate)
			return;
		if (ai == null) {
			ai = GetComponent<AIDriverController>();
		}
	}
	
	private void OnUpdateRotationAngle(float value)
	{
		m_PandiAngle = value;
	}
	
	private void FixedUpdate()
	{
		// Reads MatchManager.Instance.current without a null check, so a current match must exist
		// here.
		if (!MatchManager.Instance.current.isRacing && MatchManager.Instance.current.currentState != MatchState.MATCH_STATE_READY_COUNTDOWN) {
			return;
		}
		
		if (layeryingsenstate)
			return;
		base.transform.position = new Vector3(base.transform.position.x, 0, base.transform.position.z);
		sbrift();
		// A drift (autoDrift) lasts DRIFT_TIME seconds; closing it unwinds the body and pays the boost.
		if (m_Drift && Time.time - m_driftFlagTime > DRIFT_TIME) {
			closeDrift();
		}
		driftType();
		protectForPassWall();
		// Steering, then the speed ramp, then the move, so the move uses this tick's heading and
		// speed.
		ApplySteer();
		UpdateDrag();
		if (m_Drift) {
			carcheshen.driftMove(transBase, currentSpeed, InputSteer);
		}else{
			carcheshen.Move(transBase, currentSpeed, InputSteer);
		}
	}
	
	public void closeDrift()
	{
		// Does nothing unless a drift runs. It caches the model and body yaw so stopDrift's unwind
		// and lerp start from the current pose.
		if (m_Drift) {
			m_Drift = false;
			carColor.closeLight();
			driftType = new driftMethod(stopDrift);
			SoundController.instance.StopEffectSoundSync("drift-edit01", false);
			SoundController.instance.StopEffectSound("U36-Drift", false);
			curangle = transformCarHolder.localEulerAngles.y;
			_cacheRotation = base.transform.localEulerAngles.y;
		}
	}

	public void autoDrift()
	{
		// A running drift or drifting switched off makes this a no-op; a new drift resets its time
		// and the DRIFT_TIME clock.
		if (m_Drift)
			return;
		if (isno_drift)
			return;
		carColor.openLight();
		m_PiaoyiTime = 0f;
		SoundController.instance.PlayEffectSoundSync("drift-edit01", false, 0.7f, false);
		float temp = getRoadAngle(tagObj.transform);
		// The sign of the road angle picks the pose, 320 for negative and 40 otherwise (0 counts
		// as positive). Its size times 5 is w.
		float w = Mathf.Abs(temp * 5);
		Vector3 wheelAngles;
		if (temp < 0) {
			wheelAngles = new Vector3(carColor.fl.localEulerAngles.x, 320, 0);
			carColor.fr.localEulerAngles = wheelAngles;
			carColor.fl.localEulerAngles = wheelAngles;
		} else {
			wheelAngles = new Vector3(carColor.fl.localEulerAngles.x, 40, 0);
			carColor.fr.localEulerAngles = wheelAngles;
			carColor.fl.localEulerAngles = wheelAngles;
		}
		m_DriftAngle = w > 35 ? 35 : w;
		if (m_DriftAngle < DRIFT_STEP_ANGLE) {
			m_DriftAngle = DRIFT_STEP_ANGLE;
		}
		i_DriftTimes = 0;
		m_driftFlagTime = Time.time;
		m_Drift = true;
		driftType = new driftMethod(startDrift);
	}
	
	private void GetInput()
	{
		if (Input.GetKeyDown(KeyCode.J)) {
			GameFacadeManager.Instance.nextPage(GameState.backLevel);
		}
		if (Input.GetKeyDown(KeyCode.K)) {
			CarCamera.SwitchCamera();
		}
		if (ctrlTouch == null || ctrlAcceleration == null) {
			// Without input providers the keyboard axis steers. A touch read is taken only when no
			// UI object is hovered or the hovered one has tag "aa"; otherwise InputSteer keeps its
			// last value.
			steerValue = Input.GetAxis("Horizontal");
			InputSteer = steerValue;
		} else {
			if (curInputType == InputType.Acceleration) {
				steerValue = ctrlAcceleration.GetSteer();
				InputSteer = steerValue;
			} else if (curInputType == InputType.Touch) {
				if (UICamera.hoveredObject == null) {
					steerValue = ctrlTouch.GetSteer();
					InputSteer = steerValue;
				} else if (UICamera.hoveredObject.tag == "aa") {
					steerValue = ctrlTouch.GetSteer();
					InputSteer = steerValue;
				}
			}
			if (Application.isEditor) {
				steerValue = Input.GetAxis("Horizontal");
				InputSteer = steerValue;
				// In the editor any keyboard input is pushed to a magnitude of at least 0.8: 0.3
				// becomes 0.8, and -0.9 stays -0.9.
				if (InputSteer > 0) {
					InputSteer = Mathf.Max(0.8f, InputSteer);
				} else if (InputSteer < 0) {
					InputSteer = Mathf.Min(-0.8f, InputSteer);
				}
			}
		}
		// hasInput is cleared on every call, whatever was read.
		MatchControllderBase.currentMatchController.hasInput = false;
	}
	
	private void ApplySteer()
	{
		// Returning here also skips the countdown handling and the ai lookup for that tick.
		if (isPiaoyi) {
			if (InputSteer > 0 && m_angleJudge ||
			    InputSteer < 0 && !m_angleJudge)
				return;
		}
		// During the countdown the car is held at speed 0 with any drift closed, and no turning is
		// applied.
		if (MatchControllderBase.currentMatchController.currentState == MatchState.MATCH_STATE_READY_COUNTDOWN) {
			if (m_Drift) {
				closeDrift();
			}
			currentSpeed = 0;
		} else {
			carcheshen.turnAngle(transBase, steerRotSpeed, InputSteer); 
		}
		if (ai == null) {
			ai = GetComponent<AIDriverController>();
		}
	}
	
	public void jumpCarStart()
	{
		IState = true;
	}

	public void stopJumpCarStart()
	{
		IState = false;
	}

	// Place of t across the road: its distance to the left of the centre of the checkpoint ahead
	// (checkpoints span the road, their right axis across it).
	public float getSlider(Transform t)
	{
		Transform way = curMatch.getDoor(matchInfo.index + 1);
		return Vector3.Dot(way.position - t.position, way.right);
	}

	// The car's distance to the left of the centre line; CarCheshen stops turning outwards at 40.
	public float getSlider()
	{
		return getSlider(transBase) - GetCenterLineSlider(transBase);
	}

	// The same measure for the centre line level with t: the line from the checkpoint behind the
	// car to the one ahead, taken at t's distance along it.
	public float GetCenterLineSlider(Transform t)
	{
		Transform from = curMatch.getDoor(matchInfo.index);
		Transform way = curMatch.getDoor(matchInfo.index + 1);
		Vector3 line = way.position - from.position;
		float length = Vector3.Dot(line, line);
		// The position along the line is clamped to 0..1, so points beyond either checkpoint use
		// that end; halfway gives 0.5, and a zero-length line uses the checkpoint behind.
		float along = length > 0 ? Mathf.Clamp01(Vector3.Dot(t.position - from.position, line) / length) : 0;
		Vector3 centre = from.position + line * along;
		return Vector3.Dot(way.position - centre, way.right);
	}

	private void UpdateDrag()
	{
		int dir = 1;
		// During a wall pass, dir = 0 stops acceleration but still lets the car decelerate from
		// above maxSpeed.
		if (isPassWall) {
			dir = 0;
		}
		if (isUsingN2O) {
			// While isPiaoyi is set the speed is not changed at all.
			if (!isPiaoyi) {
				// Boosting raises the speed cap to maxSpeed times PIAOTAN_MAX_WATER. Once the
				// boost ends, excess speed bleeds off at 1.5 times the acceleration rate.
				m_curMaxSpeed = maxSpeed * PIAOTAN_MAX_WATER;
				// With maxSpeed 100, PIAOTAN_MAX_WATER 1.5 and m_accValue 15, the cap is 150 and
				// speed rises 22.5 per second. A speed above the cap drops to it at once through
				// the Min.
				currentSpeed = Mathf.Min(currentSpeed + (m_accValue * PIAOTAN_MAX_WATER * Time.deltaTime * dir),
				m_curMaxSpeed);
			}
		}
		else if (!isPiaoyi) {
			if (currentSpeed > maxSpeed) {
				// From 150 back to 100 at 15 × 1.5 = 22.5 per second takes about 2.2 s.
				currentSpeed = Mathf.Max(currentSpeed - (m_accValue * 1.5f * Time.deltaTime), maxSpeed);
			} else {
				currentSpeed = Mathf.Min(currentSpeed + (m_accValue * Time.deltaTime * dir), maxSpeed);
			}
		}
	}
	
	public override bool addCarSpeed(float value, float time)
	{
		// The effect starts only when the base accepts the boost; the return value is false either
		// way.
		if (base.addCarSpeed(value, time)) {
			StartCoroutine(ApplySpeedUpEffect());
		}
		return false;
	}

	private IEnumerator ApplySpeedUpEffect()
	{
		if (m_radialBlur != null) {
			m_radialBlur.amount = 0.05f;
			m_radialBlur.enabled = true;
		}
		
		// The effect lasts as long as isUsingN2O stays set. The speed lines and rush effect are
		// hidden while NewMatchUI.isJishi is true.
		while (isUsingN2O) {
			if (NewMatchUI.isJishi) {
				HideSpeedLine();
				objSuperRush.SetActive(false);
			} else {
				ShowSpeedLine();
				objSuperRush.SetActive(true);
			}
			yield return 0;
		}
		if (m_radialBlur != null) {
			m_radialBlur.enabled = false;
		}
		objSuperRush.SetActive(false);
		HideSpeedLine();
	}
	
	public void ShowSpeedLine()
	{
		if (objSpeedUp != null && objSpeedUpAnimation != null) {
			if (!objSpeedUp.activeSelf) {
				objSpeedUp.SetActive(true);
				slsudu.SetActive(true);
			}
			// Called every frame of a boost, so the start animation is only restarted when it is
			// not already playing.
			if (!objSpeedUpAnimation.IsPlaying("BF_SpeedUp_start")) {
				objSpeedUpAnimation.Play("BF_SpeedUp_start");
			}
		}
	}

	public void HideSpeedLine()
	{
		if (objSpeedUp != null && objSpeedUpAnimation != null) {
			objSpeedUp.SetActive(false);
			slsudu.SetActive(false);
			objSpeedUpAnimation.Play("BF_SpeedUp_end");
		}
	}

	public void ShowGrassEffect(bool value)
	{
		for (int i = 0; i < carGrassPs.Length; i ++) {
			carGrassPs[i].SetActive(value);
		}
	}
	
	private void brokeWall()
	{
		// Each contact above speed 10 takes 5·dt off the speed.
		if (currentSpeed > 10) {
			currentSpeed -= Time.deltaTime * 5;
		}
		float roadAngle = getRoadAngle();
		// A negative road angle shows the left sparks and points funZhilihuatag there; zero or
		// positive uses the right.
		if (roadAngle < 0) {
			_brokeWallLeft.gameObject.SetActive(true);
			funZhilihuatag = false;
		} else {
			_brokeWall.gameObject.SetActive(true);
			funZhilihuatag = true;
		}
		// The wall sound plays only when a scrape begins during the race.
		if (isPassWall == false && MatchControllderBase.currentMatchController.isRacing) {
			SoundController.instance.PlayOnceEffectSound("C13-wall", false, 100);
		}
		isPassWall = true;
		float nextAngle = base.transform.localEulerAngles.y;
		// The body turns 10·dt of the road angle each contact: at dt 0.02 that is 20% of the gap.
		nextAngle = Mathf.Lerp(base.transform.localEulerAngles.y,
		                       base.transform.localEulerAngles.y + roadAngle, Time.deltaTime * 10);
		base.transform.rotation = Quaternion.AngleAxis(nextAngle, base.transform.up);
		// Contact happens every frame, so each hit puts the pending closeFire off again. The sparks
		// hide 0.3 s after the last hit.
		CancelInvoke("closeFire");
		Invoke("closeFire", 0.3f);
	}
	
	private void closeFire()
	{
		_brokeWallLeft.gameObject.SetActive(false);
		_brokeWall.gameObject.SetActive(false);
	}
	
	protected void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (hit.collider.gameObject.tag == "Wall") {
			// While drifting, the drift is closed first and the model's local rotation is zeroed
			// before the scrape is handled.
			if (m_Drift == false) {
				brokeWall();
			}
			else
			{
				closeDrift();
				brokeWall();
				transformCarHolder.localEulerAngles=Vector3.zero;
			}
		}
	}
}
