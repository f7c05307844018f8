/*
 * Reacts when the player's car touches this AI car, and the reaction depends on the current match
 * type. In lap, time and JINJI matches the AI is steered aside and whichever car is behind the
 * other is slowed. In KILL matches the AI car is thrown off and the kill label is shown; in PAOKU
 * matches the contact either throws the AI off or fails the match. Start must run first so that
 * car is filled.
 */
using UnityEngine;
using System;

public class BrokeFly : MonoBehaviour
{

    CarCamera cc = null;
    NewMatchUI matchUI = null;
    CarBase car;
    AIDriver me;

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        // Keeps an assigned car; otherwise takes the CarBase on this same object.
        if (car == null)
        {
            car = transform.GetComponent<CarBase>();
        }

    }

    /// <summary>
    /// Raises the trigger enter event.
    /// </summary>
    /// <param name="other">Other.</param>
    public void OnTriggerEnter(Collider other)
    {
        Car otherCar = null;
        // Only colliders whose root is tagged Player are handled; anything else plays no sound.
        if (other.transform.root.tag == "Player")
        {
            if (MatchManager.matchType == MatchType.LAP_MATCH ||
                MatchManager.matchType == MatchType.TIME_MATCH ||
                MatchManager.matchType == MatchType.JINJI_MATCH)
            {
                otherCar = other.transform.root.GetComponent<Car>();

                Vector3 direction = (otherCar.transform.position - car.transform.position).normalized;
                float dirToTarget = Vector3.Dot(direction, car.transform.forward);
                // The y of the cross product gives the player's side: with forward (0,0,1) and the
                // player at (1,0,0), y is 1, so driftRight becomes true; between -0.5 and 0.5 the
                // AI state is left unchanged.
                float dirToTarget2 = Vector3.Cross(car.transform.forward, direction).y;
                if (dirToTarget2 < -0.5f)
                {
                    ((AIDriver)car).driftRight = false;
                    ((AIDriver)car).chanceState(AIState.avoidPlayer);
                }
                else if (dirToTarget2 > 0.5f)
                {
                    ((AIDriver)car).driftRight = true;
                    ((AIDriver)car).chanceState(AIState.avoidPlayer);
                }
                // A negative dot means the player is behind this car; exactly zero slows neither
                // car.
                if (dirToTarget < 0.0f)
                {
                    // A car still in a crash (isInJump) gets no second slow-down or
                    // explosion.
                    if (!otherCar.isInJump)
                    {
                        otherCar.startZhuang(0.8f);
                        otherCar.A_ExplosionSelf = true;
                        car.X_CarSoundToChangeGear();
                    }
                }
                else if (dirToTarget > 0.0f)
                {
                    if (!car.isInJump)
                    {
                        // Player ahead: this AI car is slowed instead, to 0.2 of its speed against
                        // the player's 0.8.
                        car.startZhuang(0.2f);
                    }
                    CarCamera.Instance.StartShakeByHit(0.5f);
                }
            }
            else if (MatchManager.matchType == MatchType.KILL_MATCH)
            {//角逐是自己碰到对手，炸了自己
                car.setFly();
                matchUI = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
                // The label shows the finishedBox count of the current match.
                matchUI.openKillLab("摧毁车数:", (MatchManager.Instance.current.finishedBox).ToString());
                Camera.main.gameObject.SendMessage("StartShakeByHit", UnityEngine.Random.Range(0.6f, 1f));
            }
            else if (MatchManager.matchType == MatchType.PAOKU_MATCH)
            {
                Car player = MatchControllderBase.currentMatchController.myCar;
                // An eliminated or crashing player costs this AI its car, and the early return
                // keeps the wall sound from playing twice.
                if (player.A_IsEliminated || player.isInJump)
                {
                    car.setFly();
                    SoundController.instance.PlayEffectSound("c13-wall", false, 30.0f, false, true);
                    return;
                }
                else
                {
                    // Otherwise the match is failed, and control falls through to the shared wall
                    // sound.
                    MatchControllderBase.currentMatchController.isFailed = true;
                }
            }
            SoundController.instance.PlayEffectSound("c13-wall", false, 30.0f, false, true);
        }
    }
}
