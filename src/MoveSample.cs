using UnityEngine;
/// <summary>
/// Moves the object 2 units along x and back forever, starting after 0.1 seconds.
/// </summary>
public class MoveSample : MonoBehaviour {
    // Use this for initialization
    void Start () {
        //Animates the object to the position over time
        //While easing out of animation before ending
        iTween.MoveBy(gameObject, iTween.Hash("x", 2, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));
    }
}
