/*
 * Skill effect that, when attached, plays a thunder sound for a player target and, unless the
 * target is shielded, launches it in kill and paoku matches or slows it for stopTime otherwise.
 */
using UnityEngine;

public class Thunder : SKillControllerBase
{
    public float stopTime;

    private float subspeed = 100f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void setTarget(CarBase source, CarBase target, Vector3 pos, bool isFollow = true, float valueTime = 0F, bool isOne = true)
    {
        // pos is replaced by Vector3.zero, so a non-following thunder sits at the world origin.
        base.setTarget(source, target, Vector3.zero, isFollow, valueTime, isOne);
        if (target is Car)
        {
            SoundController.instance.PlayEffectSound("thunder-edit01");
        }
        if (target.isShield == false)
        {
            if (MatchManager.matchType == MatchType.KILL_MATCH || MatchManager.matchType == MatchType.PAOKU_MATCH)
            {
                target.setFly();
            }
            else
            {
                // A speed reduction of 100 lasts stopTime, which defaults to 0 unless it is set.
                target.subCarSpeed(subspeed, stopTime);
            }
        }
    }
}
