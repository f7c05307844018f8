/*
 * Moves one car through a CharacterController. The constructor turns CarConfig values stored in
 * tenths into rates, using defaults when a field is zero. Each frame, Move drives straight along
 * the car's forward and records the speed. turnAngle yaws the car, starts or ends the car's jump
 * state from its sideways offset, and resets the slip accumulators. driftMove then slides the car
 * forward and sideways using those accumulators.
 */
using UnityEngine;

public class CarCheshen : ICarControl
{
	public Vector3 m_velocity;

	private float m_moveSpeed;

	public CharacterController m_chara;

	public float m_currentSpeed;

	public float tempZRotate;

	public float steerAngle;

	private float speed;

	private float m_turnSpeed;

	private Car myCar;

	private float m_gravity = 2f;

	private float m_rotSpeed = 1f;

	private float m_maxSpeed = 20f;

	private float m_carymaxspeed = 0.8f;

	private float m_minSpeed = 0.8f;

	private float m_carymaxspeed1 = 1.2f;

	private int jumpXiuZheng = 5;

	private float jumpMaxStep = 0.8f;

	private float jumpAngle = 0.6f;

	private int XiuzhengV = 500;

	private float XiuzhengFactor = 0.01f;

	private float sliderTempZRotate;

	private float slip;

	private float slipIn;

	private float lastSlip;

	private float slipOut;

	public CarCheshen(CharacterController cha, Car usercar, CarConfig _CfgInfo)
	{
		this.m_chara = cha;
		this.myCar = usercar;
		// startpy 8 becomes 0.8, and zero falls back to 0.8.
		float startSpeed;
		if (_CfgInfo.startpy == 0)
		{
			startSpeed = 0.8f;
		}
		else
		{
			startSpeed = _CfgInfo.startpy / 10f;
		}
		this.m_minSpeed = startSpeed;
		this.m_carymaxspeed = startSpeed;
		float endSpeed;
		if (_CfgInfo.endpy == 0)
		{
			endSpeed = 1.2f;
		}
		else
		{
			endSpeed = _CfgInfo.endpy / 10f;
		}
		this.m_carymaxspeed1 = endSpeed;
		float gravity;
		if (_CfgInfo.pinyiRate / 10f == 0f)
		{
			gravity = 0.2f;
		}
		else
		{
			gravity = _CfgInfo.pinyiRate / 10f;
		}
		this.m_gravity = gravity;
		float rotSpeed;
		if (_CfgInfo.turnSpeed / 10f == 0f)
		{
			rotSpeed = 1f;
		}
		else
		{
			rotSpeed = _CfgInfo.turnSpeed / 10f;
		}
		this.m_rotSpeed = rotSpeed;
		float forwardStep;
		if (_CfgInfo.forwardRate / 10f == 0f)
		{
			forwardStep = 0.8f;
		}
		else
		{
			forwardStep = _CfgInfo.forwardRate / 10f;
		}
		this.jumpMaxStep = forwardStep;
		float rightStep;
		if (_CfgInfo.rightRate / 10f == 0f)
		{
			rightStep = 0.6f;
		}
		else
		{
			rightStep = _CfgInfo.rightRate / 10f;
		}
		this.jumpAngle = rightStep;
		int correction;
		// xiuzhengV is used as it is, not in tenths, and zero gives 7.
		if (_CfgInfo.xiuzhengV == 0)
		{
			correction = 7;
		}
		else
		{
			correction = _CfgInfo.xiuzhengV;
		}
		this.XiuzhengV = correction;
		this.m_gravity = 0.1f;
	}

	public void Move(Transform tran, float moveSpeed, float steersv)
	{
		// The speed is stored so that turnAngle can test it against the threshold of 20.
		this.m_currentSpeed = moveSpeed;
		this.m_velocity = tran.forward * this.m_currentSpeed;
		this.m_chara.Move(Time.deltaTime * this.m_velocity);
	}

	public void turnAngle(Transform usercar, float steerRotateSpeed, float steerInput)
	{
		this.steerAngle = steerRotateSpeed;
		this.tempZRotate = steerInput;
		// Rad2Deg is degrees per radian, so the input × m_rotSpeed is treated as radians per
		// second.
		float turn = Mathf.Rad2Deg * Time.deltaTime * this.tempZRotate * this.m_rotSpeed;
		// This is the car's slider at fl minus the centre-line slider there.
		float sliderOffset = this.myCar.getSlider(this.myCar.carColor.fl.transform) - this.myCar.GetCenterLineSlider(this.myCar.carColor.fl.transform);
		// A jump can start only at speed 20 or more, outside IState, with steering held and the
		// offset beyond 5 either way. Steering opposite in sign to the offset starts it.
		if (this.m_currentSpeed >= 20f && !this.myCar.IState && Mathf.Abs(steerInput) != 0f && (sliderOffset > this.jumpXiuZheng || sliderOffset < -this.jumpXiuZheng))
		{
			this.sliderTempZRotate = steerInput;
			if ((sliderOffset > 0f && steerInput < 0f) || (sliderOffset < 0f && steerInput > 0f))
			{
				// Zeroing slipOut makes the next driftMove reseed both accumulators from its
				// speed.
				this.slipOut = (this.lastSlip = 0f);
				this.m_minSpeed = this.m_carymaxspeed;
				this.myCar.jumpCarStart();
			}
		}
		if (this.myCar.IState)
		{
			if (GameFacadeManager.isGuide)
			{
				// In guide mode the jump ends when steering is released or pushed fully against
				// the sign recorded at its start; otherwise it ends when input drops under 0.3.
				if (steerInput == 0f || (this.sliderTempZRotate > 0f && steerInput == -1f) || (this.sliderTempZRotate < 0f && steerInput == 1f))
				{
					this.myCar.stopJumpCarStart();
				}
			}
			else
			{
				float absInput = Mathf.Abs(steerInput);
				if (absInput < 0.3f)
				{
					this.myCar.stopJumpCarStart();
				}
			}
		}
		float slider = this.myCar.getSlider();
		// At a slider of 40 or more, negative steering is ignored, and at -40 or less, positive
		// steering is; the rotation is skipped for that frame.
		if (slider >= 40f && steerInput < 0f)
		{
			return;
		}
		if (slider <= -40f && steerInput > 0f)
		{
			return;
		}
		if (!this.myCar.IState)
		{
			// The rotation is built from the yaw plus turn about the car's up axis, so input 1
			// with m_rotSpeed 1 adds about 57.3 degrees per second.
			usercar.rotation = Quaternion.AngleAxis(usercar.localEulerAngles.y + turn, usercar.up);
			return;
		}
		// While jumping, the turn grows with offset and speed: at speed 50 the factor is 0.02, so
		// an offset of 10 turns 1.2 times as fast.
		this.XiuzhengFactor = this.m_currentSpeed / 50f * 0.02f;
		usercar.rotation = Quaternion.AngleAxis(usercar.localEulerAngles.y + turn * (1f + Mathf.Abs(sliderOffset) * this.XiuzhengFactor), usercar.up);
	}

	/// <summary>
	/// slipOut == 0 is treated as the first call, and both accumulators are seeded from moveSpeed.
	/// After that, forward slip decays at XiuzhengV/2 per second while sideways slip grows at
	/// XiuzhengV per second.
	/// </summary>
	public void driftMove(Transform tran, float moveSpeed, float user_angle)
	{
		if (this.slipOut == 0f)
		{
			this.slipOut = (this.lastSlip = moveSpeed);
		}
		this.slipOut -= Time.deltaTime * this.XiuzhengV * 0.5f;
		this.lastSlip += Time.deltaTime * this.XiuzhengV;
		// With moveSpeed 30 and XiuzhengV 7, after one second slipOut is 26.5 and lastSlip is 37;
		// user_angle sets the side and scales the sideways part.
		this.m_velocity = this.jumpMaxStep * this.slipOut * tran.forward + this.jumpAngle * this.lastSlip * tran.right * user_angle;
		this.m_chara.Move(Time.deltaTime * this.m_velocity);
	}
}
