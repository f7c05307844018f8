/*
 * Places the camera at initPos and waits until an object named Player(Clone) exists. It then
 * starts one iTween move along paths at speed, and on completion locks the CarCamera and disables
 * itself.
 */
using System.Collections;
using UnityEngine;

public class Tweencamera : MonoBehaviour
{
    public Transform[] paths;
    private Transform p;

    public Transform initPos;

    public float speed;

    // Use this for initialization
    void Start()
    {
        transform.position = initPos.position;
        transform.localEulerAngles = initPos.localEulerAngles;
    }

    void onCompleteFinish()
    {
        Debug.Log("complete-----------");
        CarCamera cc = transform.GetComponent<CarCamera>();
        cc.islock = true;
        enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Once the player is found, later frames return at once, so the tween starts only once.
        if (p != null)
        {
            return;
        }
        if (p == null && GameObject.Find("Player(Clone)") != null)
        {
            p = GameObject.Find("Player(Clone)").transform;
        }
        if (p != null)
        {

            move();
        }
    }

    void move()
    {
        Hashtable ht = new Hashtable();
        ht.Add("path", paths);
        ht.Add("easeType", iTween.EaseType.linear);
        ht.Add("speed", speed);
        // iTween calls onCompleteFinish by name on this GameObject when the path ends.
        ht.Add("onComplete", "onCompleteFinish");
        ht.Add("movetopath", true);
        iTween.MoveTo(gameObject, ht);
    }
}
