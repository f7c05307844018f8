using UnityEngine;
/// <summary>
/// Rocks the object a quarter turn about x and back forever, starting after 0.4 seconds.
/// </summary>
public class RotateSample : MonoBehaviour {
    // Use this for initialization
    void Start () {
        //Rotates the object to the velocity its pushed over time
        iTween.RotateBy(gameObject,iTween.Hash("x",.25,"easeType","easeInOutBack", "loopType", "pingPong", "delay",.4));
    }
}
