using UnityEngine;

/// <summary>
/// One leaderboard row. rankItem fills idL and pai, and refreshItem fills namL and sp.
/// </summary>
public class JinjiItem : MonoBehaviour {

    public UILabel idL;
    public UILabel namL;
    public UISprite pai;
    public UISprite sp;


	// Use this for initialization
	void Start () {
	
	}
	

}
