/*
 * Keeps a single follow camera behind the player car. LateUpdate works only when there is a target
 * and m_isNormalCamera, isCompute and gameRun are all set. It advances the viewport shake and the
 * static slow-motion ramp, eases the follow direction toward the car's forward, and then
 * updatePosition places the camera m_distance + dis back from a look point and yaws it with
 * steering. A small state machine owns dis: OnScreenFollowFun holds the current state, and each
 * state changes dis every frame and swaps in the next one. Start must run before the first frame
 * with myCar set, because it assigns that delegate.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class CarCamera : MonoBehaviour
{
	private const float m_MOUSE_SPINS = 0.5f;

	private const float m_MOUSE_SCROLLSPEED = 0.02f;

	private const float m_DISANCE = 30f;

	/// <summary>
	/// This is the current follow state, which updatePosition calls each frame while a car is set.
	/// Each state reassigns it to move to the next one.
	/// </summary>
	private CarCamera.OnScreenFollow OnScreenFollowFun;

	private CarCamera.OnScreenFollow CollisionImageFun;

	public Transform followTarget;

	/// <summary>
	/// This is the dis value to return to after the brake and speed effects. 0 means nothing is
	/// saved yet, and idle checks for that before saving.
	/// </summary>
	private float m_oldBroke;

	public Car myCar;

	private int m_currentRotateStatus;

	private float m_rotateValue;

	public float currentRotateAngle;

	public float m_targetRotateAngle;

	public Transform idleTg;

	public Transform lookatTg;

	public Transform tgdest;

	public Vector3 m_followPositionDistance;

	private Vector3 m_StartIdlePos;

	private Vector3 m_HitCarIdlePos;

	private Vector3 m_BrokeIdlePos;

	private Vector3 m_oldStartIdlePo;

	private Vector3 m_oldHitCarIdPos;

	private Vector3 m_oldBrokeIdlePos;

	private bool m_shake;

	private float m_shakeSpeed;

	private float initpower;

	private float m_shakeAmplitude;

	private int power_time;

	public bool m_isHit;

	private float m_hitStartTime;

	private float jumpUp;

	private float cur_power;

	private float m_time;

	private float m_duration;

	private float jumpStay;

	private float change;

	private float shakeStepTime;

	public Camera m_mainCamera;

	/// <summary>
	/// It is static, so any caller can start a viewport shake; shakeCamera clears it once change
	/// runs out.
	/// </summary>
	public static bool m_isShaking;

	public static bool m_isSlowing;

	private float count_time;

	public static float change_time;

	private float change_duration;

	public bool m_isDrift;

	private float m_driftingTime;

	private float m_driftOptimize;

	private static CarCamera _instance;

	/// <summary>
	/// This is the fraction per second by which the follow direction approaches the car's forward.
	/// </summary>
	public float m_smoothRotateSpeed = 2.6f;

	public float m_distance = 3.25f;

	public float m_MOUSE_SMOOTHING = 75f;

	/// <summary>
	/// This offset is added to m_distance and driven by the follow states; 0.5 is the resting value
	/// that several effects return to.
	/// </summary>
	private float dis = 0.5f;

	private float idle_angle = 0.5f;

	private float m_upnum = 0.5f;

	public Vector3 LookOffset = new Vector3(0f, 1.7f, -1.7f);

	public float m_followPositionDown = 0.74f;

	public float m_followPositionUp = 0.74f;

	private Vector3 m_currentAnpos = Vector3.zero;

	private Vector3 m_currentAnpos1 = Vector3.zero;

	private float m_maxRotateStep = 10f;

	public bool m_isNormalCamera = true;

	// Off while the race end holds the camera still (MatchControllderBase.toAnimEnd).
	public bool isCompute = true;

	// Cleared while the pause menu is open (MatchSzUI); the camera stands still meanwhile.
	public bool gameRun = true;

	// Cleared by the tutorial steps (TaskManager).
	public bool isController = true;

	// Set when the intro flight (Tweencamera) has handed the camera back.
	public bool islock;

	private Vector3 rDomping = new Vector3(0.3f, 0.1f, 0.1f);

	private Vector3 hDomping = new Vector3(0.3f, 0.1f, 0.1f);

	private float hitTime = 1f;

	private float broketime = 1f;

	private float m_ansheng = 6f;

	private float m_anamountOffset = 4f;

	private float m_anStep = 3f;

	private float m_anshengOffset = 8f;

	private float m_anbrokeStep = 10f;

	private float m_driftOutOffset = 7f;

	private float m_driftingStep = 6f;

	private float m_ansheng2 = 1f;

	public float power = 20f;

	public float last_power = 0.005f;

	public float shake_power = 1f;

	public static float m_slowFactor = 0.2f;

	public static float m_slowRate = 1f;

	public static CarCamera Instance
	{
		get
		{
			return CarCamera._instance;
		}
	}

	/// <summary>
	/// The first instance to wake becomes Instance, and later instances leave it unchanged.
	/// </summary>
	private void Awake()
	{
		if (CarCamera._instance == null)
		{
			CarCamera._instance = this;
		}
	}

	private void idleDrift()
	{
	}

	private void Start()
	{
		// This culls only the UI layer, because every bit is set except that layer's.
		base.camera.cullingMask = ~(1 << LayerMask.NameToLayer("UI"));
		this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.idle);
		this.CollisionImageFun = new CarCamera.OnScreenFollow(this.hitcarIdle);
		// These are the same values shakeCamera restores after a shake, so every shake starts from
		// the same settings.
		this.change = 1f;
		this.power = 20f;
		this.shakeStepTime = 0.03f;
		this.last_power = 0.005f;
	}

	public static void startSlow()
	{
		// This runs the game at a fifth of normal speed, and slowCamera ramps it back.
		Time.timeScale = 0.2f;
		CarCamera.change_time = 0f;
		CarCamera.m_isSlowing = true;
	}

	public static void slowCamera()
	{
		if (CarCamera.m_isSlowing)
		{
			CarCamera.change_time += Time.deltaTime;
			// Both counters grow by the same scaled deltaTime, so timeScale stays 0.2 plus five
			// times change_time until the reset; at low scale deltaTime is small, so the ramp
			// starts slowly.
			Time.timeScale += Time.deltaTime * 5f;
			if (CarCamera.change_time > 1f)
			{
				CarCamera.m_isSlowing = false;
				Time.timeScale = 1f;
			}
		}
	}

	private void shakeCamera()
	{
		if (!CarCamera.m_isShaking)
		{
			return;
		}
		if (this.m_mainCamera == null)
		{
			this.m_mainCamera = Camera.main;
		}
		// change counts the one-second shake down.
		if (this.change > 0f)
		{
			this.change -= Time.deltaTime;
			if (this.change <= 0f)
			{
				this.m_mainCamera.rect = new Rect(0f, 0f, 1f, 1f);
				CarCamera.m_isShaking = false;
				this.change = 1f;
				this.power = 20f;
				this.shakeStepTime = 0.03f;
				this.last_power = 0.005f;
			}
			else
			{
				this.shakeStepTime += Time.deltaTime;
				// With power at 20, the rect jumps every 0.05 s.
				if (this.shakeStepTime > 1.0 / this.power)
				{
					this.shakeStepTime = 0f;
					// This shifts x and y by last_power times a uniform value in ±shake_power.
					// With the defaults of 0.005 and 1, that is at most half a percent of the
					// screen, with the rect kept at full size.
					this.m_mainCamera.rect = new Rect(this.last_power * (-this.shake_power + 2f * this.shake_power * UnityEngine.Random.value), this.last_power * (-this.shake_power + 2f * this.shake_power * UnityEngine.Random.value), this.shake_power, this.shake_power);
				}
			}
		}
	}

	private void LateUpdate()
	{
		if (this.followTarget == null)
		{
			return;
		}
		if (!this.m_isNormalCamera)
		{
			return;
		}
		if (!this.isCompute || !this.gameRun)
		{
			return;
		}
		// Shake and slow motion advance only while the camera is following, so clearing gameRun
		// freezes them too.
		this.shakeCamera();
		CarCamera.slowCamera();
		if (this.myCar != null)
		{
			// This eases the follow direction toward the car root's forward; with no car, the
			// direction keeps its earlier value.
			this.m_currentAnpos1 = Vector3.Lerp(this.m_currentAnpos, this.followTarget.root.forward, this.m_smoothRotateSpeed * Time.deltaTime);
		}
		this.m_currentAnpos = this.m_currentAnpos1;
		this.updatePosition();
	}

	private void chancePos()
	{
		this.m_StartIdlePos = new Vector3(2500f, 2.6f, -1.374f);
		this.m_BrokeIdlePos = new Vector3(2496f, 2.26f, 3.03f);
		this.m_HitCarIdlePos = new Vector3(2492.26f, 2.26f, -1.49f);
		this.m_oldStartIdlePo = new Vector3(18.5f, 265f, 1.08f);
		this.m_oldHitCarIdPos = new Vector3(18.5f, 179.2f, 2.574f);
		this.m_oldBrokeIdlePos = new Vector3(18.5f, 88.06f, 2.97f);
		base.transform.position = this.m_StartIdlePos;
		base.transform.localEulerAngles = this.m_oldStartIdlePo;
	}

	private void updatePosition()
	{
		float d = this.m_distance;
		float t = 1f;
		// Because t is 1, d is just m_distance plus dis: 3.25 + 0.5 = 3.75 at rest.
		d = Mathf.Lerp(this.m_distance, this.m_distance + this.dis, t);
		// A zero direction stays zero, which puts the camera on the look point plus the upward
		// offset.
		this.m_currentAnpos1 = this.m_currentAnpos1.normalized;
		Vector3 shakeOffset = this.shakeCameraPos();
		// The shake offset joins LookOffset before the car's rotation is applied, so the shake
		// moves along the car's local axes.
		Vector3 lookPoint = this.followTarget.position + this.followTarget.rotation * (this.LookOffset + shakeOffset);
		Vector3 position = lookPoint + -(this.m_currentAnpos1 * d);
		position += this.followTarget.up * this.m_followPositionDown;
		base.transform.position = position;
		base.transform.LookAt(lookPoint);
		if (this.myCar != null)
		{
			// Full right steer (1) aims for 10 degrees, and each frame covers 3·deltaTime of the
			// remaining gap.
			float targetAngle = this.myCar.InputSteer * this.m_maxRotateStep;
			this.currentRotateAngle = Mathf.Lerp(this.currentRotateAngle, targetAngle, 3f * Time.deltaTime);
			int rotateStatus;
			if (this.myCar.InputSteer > 0f)
			{
				rotateStatus = 1;
			}
			else if (this.myCar.InputSteer < 0f)
			{
				rotateStatus = -1;
			}
			else
			{
				rotateStatus = 0;
			}
			// A tween starts only when the steering sign changes. It runs from the last reported
			// value to +10, -10 or 0 over half a second.
			if (rotateStatus != this.m_currentRotateStatus)
			{
				iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
				{
					"from",
					this.m_rotateValue,
					"to",
					rotateStatus * this.m_maxRotateStep,
					"time",
					0.5f,
					"easetype",
					iTween.EaseType.easeInOutQuad,
					"onupdate",
					"OnUpdateRotationAngle"
				}));
				this.m_currentRotateStatus = rotateStatus;
			}
			// The yaw is applied after LookAt in local space, so it swings the view off the look
			// point.
			base.transform.Rotate(0f, this.currentRotateAngle, 0f, Space.Self);
			// This runs the current follow state, which may change dis for the next frame.
			this.OnScreenFollowFun();
		}
	}

	private void hitcarIdle()
	{
		if (this.m_isHit)
		{
			// Once a hit is flagged, this switches the follow state to the hit pull-in.
			this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.startHitCar);
		}
	}

	private void startHitCar()
	{
		// This pulls in at 4 units per second down to dis -2, which is 1.25 from the look point at
		// the default distance, and then stopHitCar eases back.
		this.dis -= Time.deltaTime * 4f;
		if (this.dis < -2f)
		{
			this.dis = -2f;
			this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.stopHitCar);
		}
	}

	private void stopHitCar()
	{
		this.dis += Time.deltaTime * 2f;
		if (this.dis > 0.5f)
		{
			this.dis = 0.5f;
			this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.idle);
			// At the 0.5 resting value the hit is over, so m_isHit is cleared here as well as in
			// shakeCameraPos.
			this.m_isHit = false;
		}
	}

	private void idle()
	{
		if (this.myCar != null)
		{
			if (this.myCar.Pause)
			{
				// Pause starts the speed effect. A saved value is kept; otherwise 1 becomes the
				// level to return to.
				if (this.m_oldBroke == 0f)
				{
					this.m_oldBroke = 1f;
				}
				this.jumpUp = this.m_ansheng;
				this.cur_power = this.m_anshengOffset;
				this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.speedEffect);
				Debug.Log("oldBroke " + this.m_oldBroke);
			}
			else if (this.myCar.isSlowDown)
			{
				if (this.m_oldBroke == 0f)
				{
					// This saves the current distance so that stopBrokeEffect can restore it
					// exactly.
					this.m_oldBroke = this.dis;
				}
				this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.brokeEffect);
			}
			else
			{
				// This scales drift rotation into 0..2, so half of m_DriftAngle gives 1. Only the
				// upper end is capped.
				this.idle_angle = 0f + this.myCar.m_driftRotY / this.myCar.m_DriftAngle * 2f;
				if (this.idle_angle > 2f)
				{
					this.idle_angle = 2f;
				}
				this.dis = Mathf.Lerp(this.dis, this.idle_angle, Time.deltaTime * 3f);
			}
		}
	}

	/// <summary>
	/// Follows the player car of the race, found by its tag.
	/// </summary>
	public void getTarget()
	{
		// An object tagged Player must exist, because the lookup result is used without a null
		// check.
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		this.myCar = player.GetComponent<Car>();
		this.followTarget = player.transform;
	}

	/// <summary>
	/// Debug key K: switches the following camera off and on again.
	/// </summary>
	public static void SwitchCamera()
	{
		CarCamera.Instance.m_isNormalCamera = !CarCamera.Instance.m_isNormalCamera;
	}

	public void endMatch()
	{
		this.m_isNormalCamera = false;
	}

	public void startMatch()
	{
		this.dis = 15f;
		this.count_time = 0f;
		this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.startMatchEffect);
	}

	private void startMatchEffect()
	{
		// count_time grows by 0.1 per frame, so the pull-in speeds up frame by frame. At 60 fps
		// dis falls by about n²/1200 after n frames and reaches -1 after about 139 frames.
		this.dis -= Time.deltaTime * this.count_time;
		this.count_time += 0.1f;
		if (this.dis <= -1.0)
		{
			this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.stopstartMatchEffect);
		}
	}

	private void stopstartMatchEffect()
	{
		this.dis += Time.deltaTime * 2f;
		// There is no clamp on arrival, so idle's easing then moves dis from wherever it stopped.
		if (this.dis >= 0.5)
		{
			this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.idle);
		}
	}

	private void jumpEffect()
	{
		this.dis += Time.deltaTime * 2f;
		// Whenever dis is still under 3 after this step, it snaps to 3 and the swing back starts
		// at once.
		if (this.dis < 3f)
		{
			this.dis = 3f;
			this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.jumpBackEffect);
		}
	}

	private void jumpBackEffect()
	{
		this.dis -= Time.deltaTime * 3f;
		if (this.dis < -1.5f)
		{
			this.dis = -1.5f;
			this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.jumpStopEffect);
		}
	}

	private void jumpStopEffect()
	{
		this.dis += Time.deltaTime;
		if (this.dis > 0.5f)
		{
			this.dis = 0.5f;
			this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.idle);
		}
	}

	private void brokeEffect()
	{
		this.dis -= Time.deltaTime * 3f;
		// This dips 0.2 below the saved distance before springing back.
		if (this.dis < this.m_oldBroke - 0.2f)
		{
			this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.stopBrokeEffect);
		}
	}

	private void stopBrokeEffect()
	{
		this.dis += Time.deltaTime * 3f;
		if (this.dis > this.m_oldBroke)
		{
			// Clearing isSlowDown keeps idle from starting the brake effect again next frame, and
			// m_oldBroke goes back to its 0 sentinel.
			this.myCar.isSlowDown = false;
			this.dis = this.m_oldBroke;
			this.m_oldBroke = 0f;
			this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.idle);
		}
	}

	private void driftOutEffect()
	{
		this.dis += Time.deltaTime * this.m_driftOutOffset;
		// This passes m_driftingStep + 2 = 8 at 7 per second and then settles at 6.
		if (this.dis > this.m_driftingStep + 2f)
		{
			this.dis = this.m_driftingStep;
			this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.stopDriftEffect);
		}
	}

	private void stopDriftEffect()
	{
		// Handing back to idle needs dis exactly equal to the saved value and the car out of
		// IState. This state only raises dis to that value and never lowers it.
		if (this.dis == this.m_oldBroke)
		{
			if (!this.myCar.IState)
			{
				this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.idle);
			}
		}
		else if (this.dis < this.m_oldBroke)
		{
			this.dis = this.m_oldBroke;
		}
	}

	private void speedEffect()
	{
		this.dis += Time.deltaTime * 1f;
		this.jumpUp += Time.deltaTime;
		// This rises by 1 per second to at most 2 above the saved distance, which is 3 when the
		// saved value is the default 1.
		if (this.dis > this.m_oldBroke + 2f)
		{
			this.dis = this.m_oldBroke + 2f;
		}
		if (!this.myCar.m_Drift)
		{
			this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.stopSpeedEffect);
		}
	}

	private void stopSpeedEffect()
	{
		if (this.dis == this.m_oldBroke)
		{
			this.m_oldBroke = 0f;
			this.OnScreenFollowFun = new CarCamera.OnScreenFollow(this.idle);
		}
		else if (this.dis < this.m_oldBroke)
		{
			this.dis = this.m_oldBroke;
		}
		else
		{
			// Max stops exactly at m_oldBroke, so the equality test above passes on a later frame;
			// going from 3 down to 1 takes 2 s.
			this.dis = Mathf.Max(this.dis - Time.deltaTime, this.m_oldBroke);
		}
	}

	private void OnUpdateRotationAngle(float angle)
	{
		this.m_rotateValue = angle;
	}

	public void StartShakeByHit(float rate)
	{
		// The rate is clamped to 0.4..1.2 and scales both the jitter size and how long it lasts.
		if (rate < 0.4f)
		{
			rate = 0.4f;
		}
		if (rate > 1.2f)
		{
			rate = 1.2f;
		}
		this.rDomping = this.hDomping * rate;
		this.m_hitStartTime = Time.time;
		// With a rate of 0.5, the x jitter reaches up to 0.15 and lasts 0.5 s.
		this.broketime = this.hitTime * rate;
		this.m_isHit = true;
	}

	private Vector3 shakeCameraPos()
	{
		Vector3 offset = Vector3.zero;
		// The vertical dip has phases counted by power_time. In phase 0, y moves from 0 down to
		// -amplitude; in phase 1 it climbs back at half speed; at 2 the shake ends.
		if (this.m_shake)
		{
			this.initpower += this.m_shakeSpeed * Time.deltaTime;
			int direction = 1;
			if (this.power_time == 0)
			{
				offset = Vector3.zero;
				direction *= -1;
			}
			else if (this.power_time == 1)
			{
				offset = new Vector3(0f, -this.m_shakeAmplitude, 0f);
			}
			if (this.power_time >= 2)
			{
				this.m_shake = false;
			}
			offset.y += direction * this.initpower;
			if (Mathf.Abs(this.initpower) >= this.m_shakeAmplitude)
			{
				this.initpower = 0f;
				this.power_time++;
				if (this.power_time == 1)
				{
					// Speed halves only after the first phase, so the return takes twice as long
					// as the dip: amplitude 0.2 at speed 2 dips in 0.1 s and returns in 0.2 s.
					this.m_shakeSpeed /= 2f;
				}
			}
		}
		if (this.m_isHit)
		{
			// progress runs from 0 to 1 over broketime, and every jitter range shrinks with what
			// remains, so at 0.25 s of 0.5 s each range is halved.
			float progress = (Time.time - this.m_hitStartTime) / this.broketime;
			float remain = 1f - progress;
			offset.x += UnityEngine.Random.Range(-this.rDomping.x * remain, this.rDomping.x * remain);
			offset.y += UnityEngine.Random.Range(-this.rDomping.y * remain, this.rDomping.y * remain);
			offset.z += UnityEngine.Random.Range(-this.rDomping.z * remain, this.rDomping.z * remain);
			if (progress > 1f)
			{
				this.m_isHit = false;
			}
		}
		return offset;
	}

	public void StartShake(float slidertime, float slideTime, float maxSpeed, float minSpeed, float maxAmplitude, float minAmplitude)
	{
		if (this.m_shake)
		{
			return;
		}
		// This is the ratio of the two times, clamped to 0..1, and below 0.4 no shake starts. At
		// 0.6, speed and amplitude sit 60% of the way from min to max.
		float num = slidertime / slideTime;
		num = Mathf.Clamp(num, 0f, 1f);
		if (num < 0.4f)
		{
			return;
		}
		this.m_shakeSpeed = Mathf.Lerp(minSpeed, maxSpeed, num);
		this.power_time = 0;
		this.m_shakeAmplitude = Mathf.Lerp(minAmplitude, maxAmplitude, num);
		this.m_shake = true;
	}

	private delegate void OnScreenFollow();
}
