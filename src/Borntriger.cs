/*
 * Each time the player's car enters this trigger, moves AI points onto the sibling transforms
 * named "b" and raises the speed of their AI drivers.
 */
using UnityEngine;

public class Borntriger : MonoBehaviour {
	Transform[] _points;
	Transform r;
	int count = 0;
	public int speed;
	
	void Start () {
	
		r = transform.parent;
		_points = r.GetComponentsInChildren<Transform>();
		
		
	
		transform.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other) {
		if(other.transform.root.tag == "Player")
		{
			count++;
			int num = 0;
			
			// Starts at 1 because GetComponentsInChildren returns the parent's own Transform
			// first. The n-th "b" drives the n-th aiPointList entry, and speed grows with each
			// entry: speed 20 on the third entry gives curSpeed 60.
			for(int i = 1; i < _points.Length; i++)
			{
				if(_points[i].name=="b")
				{
					MatchControllderBase.currentMatchController.aiPointList[num].transform.position = _points[i].position;
					
					MatchControllderBase.currentMatchController.aiPointList[num].transform.eulerAngles = _points[i].eulerAngles;
					
					AIDriver robotAI = 
						MatchControllderBase.currentMatchController.aiPointList[num].transform.root.GetComponent<AIDriver>();
					
					if(robotAI)
					{
						robotAI.curSpeed = speed*count;
					}
					num++;
				}
			}
		}
	}
}
