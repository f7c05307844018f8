using UnityEngine;

/// <summary>
/// Spins the object at 5 degrees per second around the up axis.
/// </summary>
public class CarRotate : MonoBehaviour {
    private int angle = 5;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(Vector3.up * angle * Time.deltaTime);
	}
}
