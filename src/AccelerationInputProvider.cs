/*
 * Maps device tilt on x to steering: readings within 0.01 of zero give 0, others are doubled and
 * clamped to [-1, 1], so 0.3 gives 0.6.
 */
using UnityEngine;

public class AccelerationInputProvider : MonoBehaviour {

    public float GetSteer()
    {
        float steer = 0;
        if(Mathf.Abs(Input.acceleration.x)>0.01f)
        {
            steer = Input.acceleration.x*2;
        }
        else
        {
            steer = 0;
        }

        if(steer >1)
        {
            steer = 1;
        }

        if (steer <-1)
        {
            steer = -1;
        }
        return steer;
    }
}
