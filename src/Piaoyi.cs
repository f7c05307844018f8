/*
 * When the player car enters this trigger with its ronghe flag off, sets its drift direction from
 * isLeft and starts autoDrift.
 */
using UnityEngine;

public class Piaoyi : MonoBehaviour
{
    public bool isLeft = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.tag == "Player" && !((MatchManager.Instance.current.myInfo.car as Car)).ronghe)
        {

            (MatchManager.Instance.current.myInfo.car as Car).m_angleJudge = isLeft;
            (MatchManager.Instance.current.myInfo.car as Car).autoDrift();
        }
    }


}
