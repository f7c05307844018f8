using UnityEngine;

public class ChangeColorProperty : MonoBehaviour {

	public string PropertyName = null;
	public Color value;
	// Use this for initialization
	void Start () {
	   // renderer.material gives this object its own copy, so sharing it affects only this object.
	   Material mat = renderer.material;
       renderer.sharedMaterial = mat;
	}
	
	// Update is called once per frame
	void Update ()
    {
	   renderer.sharedMaterial.SetColor(PropertyName, value);
	}
}
