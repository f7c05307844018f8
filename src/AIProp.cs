using UnityEngine;

/// <summary>
/// Data holder for a prop: id, state and timing values.
/// </summary>
public class AIProp : MonoBehaviour {

	public float time;
	public float elapsedTime;
	public int propID;
	public int state;
	// Stats for the AI car spawned at this marker (GernerateCar), when the level lists none.
	public float maxSpeed;
	public float accspeed;
	public float baseAcc;
	public int partsType;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
