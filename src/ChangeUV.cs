using UnityEngine;

public class ChangeUV : MonoBehaviour {

	public  Vector2 offset = new Vector2(0,0);

	void Start () {
	    // renderer.material gives this object its own copy, so offset changes stay local.
	    Material mat = renderer.material;
        renderer.sharedMaterial = mat;
	}
	
	// Update is called once per frame
	void Update ()
    {
	   renderer.sharedMaterial.mainTextureOffset = offset;
	}
}
