/*
 * Slowly spins this object about its local Y axis, pausing while the main camera's Circler reports
 * a drag.
 */
using UnityEngine;

public class RotateCar : MonoBehaviour {

    private Circler c;
    void Start()
    {

    }
    void Update()
    {
        // The Circler is looked up each frame until one is found, then cached.
        if (c == null)
        {
            c = Camera.main.GetComponent<Circler>();
        }

        if (c != null && !c.m_IsStartDrag)
        {
            // The step is 0.02 degrees per frame and is not scaled by Time.deltaTime, so spin
            // speed follows frame rate.
            this.transform.localEulerAngles = new Vector3(this.transform.localEulerAngles.x, this.transform.localEulerAngles.y + 0.02f, this.transform.localEulerAngles.z);
            
        }
    }
}
