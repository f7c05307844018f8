/*
 * Turns the public input value into acceleration every frame, on an AIDriver or, when isAIDriver
 * is false, on a Car. Awake caches the matching component and sets max_speed and front_speed.
 * Update then calls applyInput. On the Car path, input is applied only while the current match
 * controller is inactive.
 */
using UnityEngine;
public class AIMotorMapping : MonoBehaviour {

	public bool isAIDriver = true;
	
	public int inputAccelerateRatio =1;
	public float input;
	public float inputReal;
	public float AIDriverControllerScale;
	public float AIDriverSteerScale;
	public float AIDriverBrakeScale;
	public float front_speed;
	public float max_speed;

	public Transform front_left;
	public Transform front_right;
	public Transform back_left;
	public Transform back_right;
	private Car car;
	private AIDriver aIDriver;
	public bool isAuto;
	private float inputTimeCount;
    private bool isAutoLast = true;
	public float inputTime = 0.5f;
	public float inputEnableTime = 2f;
	void initMapping(){
		if (isAIDriver) {
			aIDriver=GetComponent<AIDriver>();
			max_speed=25;
			front_speed=200;
		}else{
			car=GetComponent<Car>();
			max_speed=25;
			front_speed=200;
			// Wheel transforms are found by a name fragment under this object.
			front_left  = UnityUtils.FindSimilarChildInHierarchy(this.transform,"_FL");
			front_right = UnityUtils.FindSimilarChildInHierarchy(this.transform,"_FR");
			back_left   = UnityUtils.FindSimilarChildInHierarchy(this.transform,"_BL");
			back_right  = UnityUtils.FindSimilarChildInHierarchy(this.transform,"_BR");
		}
		
	}
	
	void applyInput(){
		if(isAIDriver){
				// The AI path scales input by 10 and ignores the match state.
				aIDriver.enhanceAccelrate=input*10;
				
			}else{
			
        	if (!MatchControllderBase.currentMatchController.isActived && MatchManager.isAuto)
				{
					if(car == null) 
						car =  GetComponent<Car>();
					// Example: input 0.5 with ratio 1 gives aIAccel 0.5.
					inputReal = input*inputAccelerateRatio;
					car.aIAccel=inputReal;
				}
            else if(!MatchManager.isAuto)
			{//玩家控制
                // In player mode, input is applied for at most inputTime seconds of an inactive
                // period. The window opens again each time the controller becomes active.
                if (!MatchControllderBase.currentMatchController.isActived && isAutoLast)
				{
					inputTimeCount+=Time.deltaTime;
					if(inputTimeCount>inputTime)
					{
						inputTimeCount=0;
						isAutoLast=false;
						// Returning here leaves aIAccel at the last value set during the window.
						return;
					}
                    // Example: input 0.5, ratio 1 and inputEnableTime 2 give aIAccel 1.
                    inputReal = input * inputAccelerateRatio * inputEnableTime;
					car.aIAccel=inputReal;

                }
                else if (MatchControllderBase.currentMatchController.isActived)
                {
					inputTimeCount =0;
                    isAutoLast = true;
                }
			}
			
		}
	}

	/// <summary>
	/// Unity entry points only forward to initMapping and applyInput.
	/// </summary>
	void Awake(){initMapping();}
	void Update () {applyInput();}
}
