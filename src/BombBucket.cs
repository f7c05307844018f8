/*
 * Reacts only when the entering collider's root is tagged Player. Both branches also shake the
 * main camera, play the crash sound and spawn the hit effect, and the bucket destroys itself on
 * that first player contact whatever its type.
 */
using UnityEngine;

/// <summary>
/// Obstacle that hits the player once and then destroys itself; type 0 stops the car, type 1 calls
/// startZhuang (a crash).
/// </summary>
public class BombBucket : MonoBehaviour {

	
	/// <summary>
	/// Selects the branch in OnTriggerEnter; a value other than 0 or 1 skips the car effect, shake,
	/// sound and hit effect but still destroys the bucket.
	/// </summary>
	public int type;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.transform.root.tag == "Player")
		{	
			if(type==0)
			{
				Car car = other.transform.root.GetComponent<Car>();
				car.currentSpeed = 0;
				
				Camera.main.gameObject.SendMessage("StartShakeByHit",1.0f);
				SoundController.instance.PlayEffectSound("crash-edit01",false,100);
   			 	GameObject go = Instantiate(Resources.Load(ResourcePathDefine.AIS + "TongYong_BufEff04")) as GameObject;
   				// Parenting to the bucket, zeroing the local pose and then detaching copies the
   				// bucket's position and rotation onto the effect, so the effect outlives the
   				// Destroy at the end of the trigger.
   				go.transform.parent = transform;
   				go.transform.localPosition = Vector3.zero;
   			 	go.transform.localEulerAngles = Vector3.zero;
   			 	AutoDestroySkill des = go.AddComponent<AutoDestroySkill>();
   				des.destroyTime = 2;
   			 	go.transform.parent = null;
			}
			else if(type==1)
			{
				  Car car = other.transform.root.GetComponent<Car>();
				  car.startZhuang();
				
				 	Camera.main.gameObject.SendMessage("StartShakeByHit",1.0f);
					SoundController.instance.PlayEffectSound("crash-edit01",false,100);
   			 	GameObject go = Instantiate(Resources.Load(ResourcePathDefine.AIS + "TongYong_BufEff04")) as GameObject;
   				go.transform.parent = transform;
   				go.transform.localPosition = Vector3.zero;
   			 	go.transform.localEulerAngles = Vector3.zero;
   			 	AutoDestroySkill des = go.AddComponent<AutoDestroySkill>();
   				des.destroyTime = 2;
   			 	go.transform.parent = null;
				}
			
			Destroy(gameObject);
			}
			
	}
}
