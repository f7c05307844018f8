using UnityEngine;

/// <summary>
/// Logs contacts for AI cars and walls and has no other effect.
/// </summary>
public class WallTriger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("aaa--" + other.transform.root.tag);
        if (other.transform.root.tag == "AI" || other.transform.tag == "Wall")
        {
            Debug.Log("bbbb--");
            
        }
        
    }
}
