/*
 * Drives a computer-controlled race car. Start measures the road to set a lateral target,
 * laneOffset, and installs the line state. While the match is racing or counting down, FixedUpdate
 * runs the current state handler through ApplySteer, moves the CharacterController forward at
 * currentSpeed, and then accelerates toward maxSpeed. chanceState swaps the handler: executeLine
 * raycasts ahead and to both sides and starts a short avoid turn, and Attacked starts a swerve.
 * Once per frame, Update spins the wheels, adjusts maxSpeed by ranking and rolls for skills.
 * updateCar must run before the first Update, because Update reads the model it creates.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AIDriver : CarBase {
    public delegate void AIMethod();

    /// <summary>
    /// Handler run once per physics step by ApplySteer; chanceState assigns it, and it stays null
    /// until Start calls chanceState.
    /// </summary>
    public AIMethod AIstateHandler;

    public AicarConfig aicarConfig;
    public PvpConfig pvpConfig;
    public AIDriverController driverController;

    // The car model instantiated by updateCar and its transform.
    GameObject carObj;
    Transform ChangeCar;
    // Speed-up item of this car (from its skillLevel): multiplier on speed and acceleration while
    // a boost runs, and its time.
    ItemConfig fanqieSkill;
    float playerAddSpeed = 1f;
    float playerAddSpeedTime;
    // Start acceleration and AI assist input, set by GernerateCar (AIProp) and AIMotorMapping.
    public float baseAcc;
    public float enhanceAccelrate;

    protected CharacterController controller;
    protected Transform t;
    protected int lineIndex;
    protected Transform lineBox;
    protected Vector3 carDir;

    CharacterController shitiController;
    GameObject leftGo;
    GameObject rightGo;
    Transform target;
    Vector3 nav_pos;

    float stopSpeed = 0.3f;
    /// <summary>
    /// Margin kept from each road edge; Start raises either lane limit to this value when it would
    /// fall below it.
    /// </summary>
    float laneEdge = 2.5f;

    float t1, t2, t3, laneOffset, t5, lastLaneOffset, t7;
    float dRightLaneStartPosi;
    float dRightLaneEndPosi;

    float aitimer2;
    /// <summary>
    /// Seconds before the first lane shift; later intervals are drawn again each time.
    /// </summary>
    int aitimeri2 = 7;
    float nextTime;
    int playerAiLane;
    int lastLane;
    float speedtime;

    /// <summary>
    /// Multiplier for the rank catch-up top speed; updateCar sets it from addRankSpeed / 10, never
    /// below 1.
    /// </summary>
    public float curSpeed = 2.5f;

    // Set in Start: Unity refuses layer lookups in a component's field initializers.
    LayerMask dajiraycast;

    /// <summary>
    /// Base top speed, taken from maxSpeed on the first updateRankSpeed call (0 means not yet
    /// taken), and the catch-up cap derived from it.
    /// </summary>
    float normalSpeed;
    float rankMaxSpeed;

    /// <summary>
    /// Seconds a car must stay ranked past MatchInfo.CurrentIdx before the catch-up cap applies;
    /// updateCar sets it from falltime / 10.
    /// </summary>
    float rankspeedT1 = 3f;
    int rankspeedTime = 10;
    int defaultHero = 21;
    int defaultPlayerAddspeedTime = 8;
    int defaultAddSpeedtime = 10;
    int skillInterval = 10;

    public int hero;
    public int thunderOdds;
    public int speedUpOdds;
    public int carType;
    public int carLevel;

    /// <summary>
    /// Speed gained per second in FixedUpdate; while a boost runs it is multiplied by
    /// playerAddSpeed.
    /// </summary>
    public float accSpeed = 2f;

    protected List<Transform> lineNodeList = new List<Transform>();


    /// <summary>
    /// Turn factor for the avoid and roundabout turns; times Rad2Deg, 0.8 is about 45.8 degrees a
    /// second before each state's own scale.
    /// </summary>
    public float ridyDrif = 0.8f;
    public float radius;

    bool NavMeshcontrol = true;
    bool drifting;
    int ishurby;
    int skillCount;
    int hitTimes;
    int nodeIndex;
    int turnCount;

    float drifttimer;
    float driftChange = 20.0f;

    float driftTime = 0.3f;
    /// <summary>
    /// Level of the speed-up item in a JINJI match, unless a skillLevel entry in the config
    /// overrides it.
    /// </summary>
    public int hitIndex = 1;

    /// <summary>
    /// True while xuhua has the controller radius zeroed; a second call then returns early instead
    /// of saving zero as the real radius.
    /// </summary>
    bool isDriftEndPos = false;
    float realRadius;

    float rankSpeedtimmer;

    /// <summary>
    /// Seconds executeLine counts in speedtime before it starts steering toward laneOffset.
    /// </summary>
    float speedtimeredge = 2;
    float ardtimer;
    float ardtime;
    float hitInterval = 3;
    float ardRandomMin = 5;
    float ardRandomMax = 12;
    int hitCount = 10;

    int lastHitRan = -1;

    int hitRanTarget = -1;

    int playerIndex = -1;
    int laneDir = 1;
    bool canHit = true;
    int maxHitCount = 5;
    bool canUseSkill = true;

    float plusspeedtimer;
    float lastTime;
    float huandaodelay;
    float drifttime;
    float skillTimer;
    float skillTime;
    float carAngle;

    bool turningRight;
    bool turningLeft;
    bool isHit;
    // Turn direction of an avoid manoeuvre: true turns left, away from something on the right.
    public bool driftRight;
    // Turn of the hit reactions (hitrightzhuan/hitleftzhuan): side, degrees a second, time factor.
    bool driftLeft;
    float hitTurnSpeed = 20f;
    float ImplicitTime = 1f;
    // -1 until the first update of a kill match.
    int _touji = -1;

    public AIState aiState = AIState.none;
    public AIState lastAiState = AIState.line;
    /// <summary>
    /// Asking for the current state does nothing, so a repeated request never resets driftTime
    /// mid-manoeuvre. lastAiState keeps the state left behind. A state other than line, avoidCar or
    /// avoidPlayer only updates aiState and keeps the old handler.
    /// </summary>
    public void chanceState(AIState state)
    {
        if (state == aiState)
        {
            return;
        }
        lastAiState = aiState;
        aiState = state;

        if (state == AIState.line)
        {
            AIstateHandler = executeLine;
        }
        else if (state == AIState.avoidCar)
        {
            // The avoid turn times itself from zero: executeAvoid adds deltaTime each step and
            // leaves after 0.3 s.
            driftTime = 0f;
            AIstateHandler = executeAvoid;
        }
        else if (state == AIState.avoidPlayer)
        {
            enterBrokeCar();
            AIstateHandler = executeBrokeCar;
        }
    }

    /// <summary>
    /// Roundabout turn: it rotates only during the first 0.2 s, keeps moving the controller itself,
    /// and returns to line once 1 s has passed.
    /// </summary>
    private void executeHuandao()
    {
        int turnDir = 0;

        if (driftRight)
        {
            turnDir = -1;
        }
        else
        {
            turnDir = 1;
        }

        driftTime += Time.deltaTime;
        // Rad2Deg converts radians to degrees; with ridyDrif 0.8 at 60 fps this is about 0.076
        // degrees per frame.
        float turnStep = turnDir * ridyDrif * Mathf.Rad2Deg * Time.deltaTime * 0.1f;
        if (turnStep != 0 && driftTime < 0.2f)
        {
            t.Rotate(Vector3.up, turnStep, Space.World);
        }

        if (driftTime > 1f)
        {
            chanceState(AIState.line);
        }
        if (!hasStopFly)
        {
            controller.Move(currentSpeed * Time.deltaTime * t.forward);
        }
    }

    /// <summary>
    /// At ridyDrif 0.8 the step is 0.8 × 57.3 × 0.2, about 9.2 degrees a second, so the 0.3 s
    /// window turns the car about 2.75 degrees before line driving resumes.
    /// </summary>
    private void executeAvoid()
    {
        int turnDir = 0;

        if (driftRight)
        {
            turnDir = -1;
        }
        else
        {
            turnDir = 1;
        }

        driftTime += Time.deltaTime;
        float turnStep = turnDir * ridyDrif * Mathf.Rad2Deg * Time.deltaTime * 0.2f;
        if (turnStep != 0)
        {
            t.Rotate(Vector3.up, turnStep, Space.World);
        }

        if (driftTime > 0.3f)
        {
            chanceState(AIState.line);
        }
    }

    private void enterBrokeCar()
    {
        driftTime = 0;
    }

    /// <summary>
    /// Bounced off the player's shield: the car loses its speed (further hits are ignored for a
    /// second) and swerves away from the player.
    /// </summary>
    public void Attacked()
    {
        Vector3 toPlayer = MatchControllderBase.currentMatchController.myCar.transform.position - transform.position;
        // Unity's axes are left-handed, so a positive y here means the player is on the right;
        // driftRight is then set and the swerve turns left.
        driftRight = Vector3.Cross(transform.forward, toPlayer).y > 0;
        subCarSpeed(currentSpeed, 1f);
        chanceState(AIState.avoidPlayer);
    }

    /// <summary>
    /// Ends a running boost at once, before the car is moved on along the track.
    /// </summary>
    public void RushEnd()
    {
        isUsingN2O = false;
    }

    /// <summary>
    /// Swerve after a shield bounce: 5 degrees per physics step while driftTime is under 0.05 s.
    /// With a 0.02 s step that gives turns at 0.02 and 0.04 (10 degrees), and the step at 0.06
    /// returns to line. While time is scaled, the car only waits out the window.
    /// </summary>
    private void executeBrokeCar()
    {
        driftTime += Time.deltaTime;

        float turnStep = 0;
        if (driftRight)
        {
            turnStep = -5;
        }
        else
        {
            turnStep = 5;
        }

        if (Time.timeScale == 1)
        {
            if (driftTime < 0.05f)
            {
                transform.Rotate(Vector3.up, turnStep, Space.World);
            }
        }

        if (driftTime > 0.05f)
        {
            chanceState(AIState.line);
        }
    }

    /// <summary>
    /// Raycasts are checked in a fixed order (ahead, left, right). The first that finds something
    /// closer than 2 units starts an avoid turn and ends the step. A result of 0 means no hit and
    /// is ignored.
    /// </summary>
    private void executeLine()
    {
        float dis = getLeftRoad();
        float frontDis = Dis21();
        float leftCarDis = DisBrokenCar();
        float rightCarDis = Dis24();

        // Something is ahead: when getLeftRoad is under 4 the car sets driftRight, otherwise it
        // turns the other way.
        if (frontDis > 0 && frontDis < 2f)
        {
            if (dis < 4)
            {
                driftRight = true;
            }
            else
            {
                driftRight = false;
            }
            chanceState(AIState.avoidCar);
            return;
        }
        // A car close on the left makes the car turn right (driftRight false); one on the right
        // makes it turn left.
        if (leftCarDis > 0 && leftCarDis < 2f)
        {
            driftRight = false;
            chanceState(AIState.avoidCar);
            return;
        }
        if (rightCarDis > 0 && rightCarDis < 2f)
        {
            driftRight = true;
            chanceState(AIState.avoidCar);
            return;
        }

        aitimer2 += Time.deltaTime;

        // Every 3 to 5 seconds the lateral target laneOffset is shifted to change lane.
        if (aitimer2 > aitimeri2)
        {
            aitimer2 = 0;
            // Unity's int Range excludes its upper bound, so this draws 3, 4 or 5.
            aitimeri2 = UnityEngine.Random.Range(3, 6);


            if (playerAiLane < 3)
            {
                playerAiLane++;
                lastLaneOffset = laneOffset;


                int laneShift = 0;
                // Int Range(-3, -2) always yields -3 and Range(2, 3) always 2. The target
                // therefore moves 3 units one way when getLeftRoad is under 6, and 2 units the
                // other way otherwise.
                if (dis < 6)
                {
                    laneShift = UnityEngine.Random.Range(-3, -2);
                }
                else
                {
                    laneShift = UnityEngine.Random.Range(2, 3);
                }

                laneOffset = laneOffset + laneShift;
                playerAiLane = 1;
                // Steers at once and returns, so the speedtime counting below is skipped this
                // step.
                moveToWayPoint(laneOffset);
                return;
            }
            else if (playerAiLane == 3)
            {
                playerAiLane = 0;
                laneOffset = lastLaneOffset;
            }
        }
            // Steering toward laneOffset only starts after speedtime passes speedtimeredge (2 seconds).
            if (speedtime < speedtimeredge)
            {
                speedtime += Time.deltaTime;
            }
            else
            {
                moveToWayPoint(laneOffset);
            }


    }


    /// <summary>
    /// Distance to the first car or player collider straight ahead within 15 units, using the
    /// dajiraycast mask from Start. Returns 0 when nothing is hit, which is why callers test for
    /// &gt; 0 before comparing.
    /// </summary>
    public float Dis21()
    {
        RaycastHit hit;

        if (Physics.Raycast(transform.position, transform.forward, out hit, 15, dajiraycast))
        {
            return hit.distance;
        }

        return 0;
    }

    /// <summary>
    /// Forward check on the player collider layer only, reaching 30 units; 0 when nothing is hit.
    /// </summary>
    public float Dis22()
    {
        RaycastHit hit;

        if (Physics.Raycast(transform.position, transform.forward, out hit, 30, 1 << LayerMask.NameToLayer("PlayerCollider")))
        {
            return hit.distance;
        }

        return 0;
    }

    /// <summary>
    /// Distance to the nearest car on this car's right within 10 units, or 0 if none.
    /// </summary>
    private float Dis24()
    {
        RaycastHit hit;

        if (Physics.Raycast(transform.position, transform.right, out hit, 10, 1 << LayerMask.NameToLayer("Car")))
        {
            return hit.distance;
        }

        return 0;
    }

    /// <summary>
    /// Mirror of Dis24 along -right: the nearest car on the left within 10 units, or 0.
    /// </summary>
    private float DisBrokenCar()
    {
        RaycastHit hit;

        if (Physics.Raycast(transform.position, -transform.right, out hit, 10, 1 << LayerMask.NameToLayer("Car")))
        {
            return hit.distance;
        }

        return 0;
    }

    /// <summary>
    /// Catch-up speed: if getCurRanking returns more than MatchInfo.CurrentIdx for rankspeedT1
    /// seconds in a row, maxSpeed jumps to rankMaxSpeed. Otherwise the timer resets and maxSpeed
    /// falls 10 units a second back to normalSpeed. Example: a base of 30 and curSpeed 1.5 give a
    /// cap of 45, which takes 1.5 s to fall back.
    /// </summary>
    public void updateRankSpeed()
    {

        int curRank = 0;
        // Whatever maxSpeed holds on the first call becomes the base for all later comparisons.
        if (normalSpeed == 0)
        {
            normalSpeed = maxSpeed;
            rankMaxSpeed = normalSpeed * curSpeed;
        }
        // Without matchInfo the rank stays 0.
        if (matchInfo != null)
        {
            curRank = MatchControllderBase.currentMatchController.getCurRanking(matchInfo);
        }


        if (curRank > MatchInfo.CurrentIdx)
        {

            if (rankSpeedtimmer > rankspeedT1)
            {
                maxSpeed = rankMaxSpeed;
            }
            else
            {
                rankSpeedtimmer += Time.deltaTime;
            }
        }
        else
        {
            rankSpeedtimmer = 0;
            if (maxSpeed != normalSpeed)
            {
                maxSpeed -= Time.deltaTime * 10;
                if (maxSpeed < normalSpeed)
                {
                    maxSpeed = normalSpeed;
                }
            }
        }

    }

    /// <summary>
    /// Builds the model for carType as a child at the local origin on the Car layer, the layer the
    /// side raycasts look for. It then loads tuning from pvpConfig in a JINJI match, or from
    /// aicarConfig otherwise. Both branches set colour, catch-up multiplier, hero, skill odds and
    /// fall time the same way.
    /// </summary>
    public void updateCar()
    {
        CarConfig carCfg = null;

        carCfg = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)carType);
        if (carCfg != null)
        {
            carObj = (GameObject)(Instantiate(Resources.Load(ResourcePathDefine.carModel + carCfg.model)));
            carObj.transform.parent = transform;
            carObj.transform.localPosition = Vector3.zero;
            carObj.transform.localRotation = Quaternion.identity;
            carObj.transform.localScale = Vector3.one;
            carObj.layer = LayerMask.NameToLayer("Car");

            // Instantiate names the copy with a (Clone) suffix, and this lookup depends on it. If
            // nothing matches, ChangeCar is null and the next line throws.
            ChangeCar = transform.Find(carCfg.model + "(Clone)");
            ChangeCar.gameObject.layer = LayerMask.NameToLayer("Car");
            fireParticleList = KKUtils.AddN2OObjs(transform);
        }

        if (MatchManager.matchType == MatchType.JINJI_MATCH)
        {
            fanqieSkill = GameFacadeManager.Instance.getSkillItem(SkillType.SpeedUp, hitIndex);
            if (pvpConfig != null)
            {
                GameFacadeManager.Instance.setCarColor(carObj, pvpConfig.color);
                // addRankSpeed is in tenths: 15 gives 1.5, and anything under 10 gives 1, so the
                // catch-up cap is never below the base speed.
                curSpeed = (pvpConfig.addRankSpeed / 10f < 1) ? 1 : pvpConfig.addRankSpeed / 10f;
                hero = pvpConfig.hero;
                thunderOdds = pvpConfig.daodangailv;
                speedUpOdds = pvpConfig.chongcigailv;
                rankspeedT1 = pvpConfig.falltime / 10f;
                string[] skilllv = null;
                // skillLevel is a comma list that must hold at least three entries. Only the first
                // is read, as the speed-up item level, and int.Parse throws if it is not a number.
                if (pvpConfig.skillLevel != null && pvpConfig.skillLevel != string.Empty)
                {
                    skilllv = pvpConfig.skillLevel.Split(',');
                    if (skilllv != null && skilllv.Length > 2)
                    {
                        fanqieSkill = GameFacadeManager.Instance.getSkillItem(SkillType.SpeedUp, int.Parse(skilllv[0]));
                        if (fanqieSkill != null)
                        {
                            // power and opTime are in tenths: power 15 makes the boost multiplier
                            // 1.5.
                            playerAddSpeed = fanqieSkill.power / 10f;
                            playerAddSpeedTime = fanqieSkill.opTime / 10f;

                        }
                    }
                }
            }
        }
        else if (aicarConfig != null)
        {

            GameFacadeManager.Instance.setCarColor(carObj, aicarConfig.color);

            string[] skilllv = null;


            curSpeed = (aicarConfig.addRankSpeed / 10f < 1) ? 1 : aicarConfig.addRankSpeed / 10f;
            hero = aicarConfig.hero;
            thunderOdds = aicarConfig.daodangailv;
            speedUpOdds = aicarConfig.chongcigailv;
            rankspeedT1 = aicarConfig.falltime / 10f;
            if (aicarConfig.skillLevel != null && aicarConfig.skillLevel != string.Empty)
            {
                skilllv = aicarConfig.skillLevel.Split(',');
                if (skilllv != null && skilllv.Length > 2)
                {
                    fanqieSkill = GameFacadeManager.Instance.getSkillItem(SkillType.SpeedUp, int.Parse(skilllv[0]));
                    if (fanqieSkill != null)
                    {
                        playerAddSpeed = fanqieSkill.power / 10f;
                        playerAddSpeedTime = fanqieSkill.opTime / 10f;

                    }
                }
            }
        }
    }

    /// <summary>
    /// Lets the car pass through others for 2 seconds by zeroing the controller radius; huifuShiti,
    /// invoked later, restores the saved radius.
    /// </summary>
    public void xuhua()
    {
        if (isDriftEndPos)
        {
            return;
        }

        if (shitiController == null)
        {
            shitiController = transform.GetComponent<CharacterController>();
        }

        realRadius = shitiController.radius;
        shitiController.radius = 0;
        isDriftEndPos = true;

        Invoke("huifuShiti", 2.0f);

    }

    public void huifuShiti()
    {
        shitiController.radius = realRadius;
        isDriftEndPos = false;
        // CancelInvoke without a name drops every pending Invoke on this component, including a
        // restore still waiting after a direct call.
        CancelInvoke();
    }

    public void fashenjing(Transform particle)
    {
    }

    // Use this for initialization
    void Start()
    {
        float endPos = getRightRoad();
        float dis = getLeftRoad();
        // The lane centre is halfway between the right edge distance and the end distance; laneOffset is
        // that offset from the current position.
        float midlane = (endPos + dis) / 2;
        laneOffset = midlane - dis;
        // Each limit is the edge distance minus laneEdge, but never below laneEdge: dis 3 gives
        // 0.5, raised to 2.5; dis 8 gives 5.5.
        dRightLaneStartPosi = (dis - laneEdge) < laneEdge ? laneEdge : (dis - laneEdge);
        dRightLaneEndPosi = (endPos - laneEdge) < laneEdge ? laneEdge : (endPos - laneEdge);

        controller = GetComponent<CharacterController>();
        // Mask for Dis21: the Car and PlayerCollider layers together.
        dajiraycast = 1 << LayerMask.NameToLayer("Car") | 1 << LayerMask.NameToLayer("PlayerCollider");
        // Installs executeLine so ApplySteer has a handler; aiState starts as none, so the change
        // to line goes through.
        chanceState(AIState.line);
        t = transform;
        KKUtils.AddTailLightsEffect(t, false);
        // Cars start at rest and build speed in FixedUpdate once the countdown begins.
        currentSpeed = 0;

        ardtime = UnityEngine.Random.Range(5, 12);

        if (leftGo == null)
        {
            // Marker children placed about 0.8 units to either side, 1.5 up and 0.35 forward; each
            // is created only if not already assigned.
            leftGo = new GameObject("leftGo");
            leftGo.transform.parent = transform;
            leftGo.transform.localEulerAngles = Vector3.zero;
            leftGo.transform.localPosition = new Vector3(0.83f, 1.5f, 0.35f);
        }
        if (rightGo == null)
        {
            rightGo = new GameObject("rightGo");
            rightGo.transform.parent = transform;
            rightGo.transform.localEulerAngles = Vector3.zero;
            rightGo.transform.localPosition = new Vector3(-0.65f, 1.5f, 0.35f);
        }
        transform.position = new Vector3(transform.position.x, 0, transform.position.z);
    }

    /// <summary>
    /// The handler may rotate the car first, so the move that follows uses the new forward
    /// direction. No move happens while the car is flying.
    /// </summary>
    private void ApplySteer()
    {
        AIstateHandler();
        if (!hasStopFly)
        {
            controller.Move(currentSpeed * Time.deltaTime * t.forward);
        }
    }

    private void idle()
    {
    }

    private float turnLastTime;
    private float turnLeftLastTime;

    /// <summary>
    /// Records the hit time before restarting, so the new coroutine counts its 4 s from this hit.
    /// Stopping by name keeps only one spin running.
    /// </summary>
    public void hitrightzhuan()
    {

        turnLastTime = Time.time;

        StopCoroutine("startrightzhuan");
        StartCoroutine("startrightzhuan");

    }

    private IEnumerator startrightzhuan()
    {
        yield return null;

        // Turns for 4 seconds from the latest hit; another hit extends the window and restarts this
        // coroutine.
        while ((Time.time - turnLastTime) < 4.0f)
        {
            yield return null;
            int turnDir = 0;
            if (driftLeft)
            {
                turnDir = 1;
            }
            else
            {
                turnDir = -1;
            }

            float turnStep = turnDir * hitTurnSpeed * Time.deltaTime;
            if (turnStep != 0)
            {
                // The sign in turnStep is only used for the zero test; the rotation always uses
                // hitTurnSpeed's own sign.
                t.Rotate(Vector3.up, hitTurnSpeed * Time.deltaTime, Space.World);
            }
        }
    }

    /// <summary>
    /// Waits jsf / ImplicitTime / 21 frames, counting down by one: with 30 and 1 that is about
    /// 1.43, so two end-of-frame waits.
    /// </summary>
    private IEnumerator stoprightzhuan()
    {
        float jsf = 30;

        float jsfTime = jsf / ImplicitTime / 21;
        while (jsfTime > 0)
        {
            yield return new WaitForEndOfFrame();
            jsfTime--;
        }
    }

    /// <summary>
    /// Same as hitrightzhuan but with its own timestamp, so left and right spins time out
    /// separately.
    /// </summary>
    public void hitleftzhuan()
    {

        turnLeftLastTime = Time.time;

        StopCoroutine("startleftzhuan");
        StartCoroutine("startleftzhuan");

    }
    private IEnumerator startleftzhuan()
    {
        yield return null;

        while ((Time.time - turnLeftLastTime) < 4.0f)
        {
            yield return null;

            int turnDir = 0;
            if (driftLeft)
            {
                turnDir = 1;
            }
            else
            {
                turnDir = -1;
            }
            float turnStep = turnDir * hitTurnSpeed * Time.deltaTime;
            if (turnStep != 0)
            {
                t.Rotate(Vector3.up, hitTurnSpeed * Time.deltaTime, Space.World);
            }
        }
    }

    private IEnumerator stopleftzhuan()
    {
        float jsf = 30;

        float jsfTime = jsf / ImplicitTime / 21;
        while (jsfTime > 0)
        {
            yield return new WaitForEndOfFrame();
            jsfTime--;
        }
    }

    /// <summary>
    /// Casts a thunder skill from this car at the player's car.
    /// </summary>
    void testkill()
    {
        SkillManager.createSkill(SkillType.Thunder, this, MatchControllderBase.currentMatchController.myCar);
    }
    // Update is called once per frame
    protected override void Update()
    {

        if (TaskManager.Instance.isStop)
        {
            return;
        }


        base.Update();



        if (carColor == null)
        {
            carColor = carObj.GetComponent<CarColor>();
            carColor.closeLight();
        }

        if (Time.timeScale == 1)
        {
            if (MatchControllderBase.currentMatchController.isRacing || MatchControllderBase.currentMatchController.currentState == MatchState.MATCH_STATE_READY_COUNTDOWN)
            {
                // Wheel angle grows by 0.4 degrees per speed unit each frame: at speed 20 that is
                // 8 degrees a frame, wrapped at 360.
                carAngle+= currentSpeed*0.4f;
                carAngle = carAngle % 360;
                carColor.bl.transform.localEulerAngles = new Vector3(carAngle, 0, 0);
                carColor.fl.transform.localEulerAngles = new Vector3(carAngle, 0, 0);
                carColor.fr.transform.localEulerAngles = new Vector3(carAngle, 0, 0);
            }
        }

        if (MatchManager.matchType == MatchType.KILL_MATCH)
        {
            if (_touji == -1)
            {
                _touji = 0;
            }
        }

        // Outside kill matches: rank catch-up for cars with a hero and, once a second while
        // racing, one roll for each skill.
        if (MatchManager.matchType != MatchType.KILL_MATCH)
        {
            if (hero != 0)
            {
                updateRankSpeed();
            }

            if (MatchControllderBase.currentMatchController.isRacing)
            {
                plusspeedtimer += Time.deltaTime;
                if (plusspeedtimer > 1)
                {
                    plusspeedtimer = 0;

                    if (thunderOdds != 0)
                    {
                        // Range(0, n) returns 0 to n-1, so the skill fires with odds of 1 in n;
                        // with n of 1 the roll is always 0 and never fires.
                        int thunderRoll = UnityEngine.Random.Range(0, thunderOdds);

                        if (thunderRoll == 1)
                        {
                            SkillManager.createSkill(SkillType.Thunder, this, null);
                        }
                    }

                    if (speedUpOdds != 0)
                    {
                        int speedUpRoll = UnityEngine.Random.Range(0, speedUpOdds);

                        if (speedUpRoll == 1)
                        {
                            // Uses the item time and multiplier loaded by updateCar; FixedUpdate
                            // applies playerAddSpeed while isUsingN2O is set.
                            applyN2O(playerAddSpeedTime, playerAddSpeed);
                        }
                    }
                }
            }

        }

		// A flying car is driven by flySpeed alone; FixedUpdate also skips steering then.
		if (hasStopFly)
		{
			flySpeed();
			return;
		}
		else if (MatchManager.Instance.current != null && MatchManager.Instance.current.isIdle)
        {
            // In an idle match the speed is pinned at 20 each frame.
            currentSpeed = 20;
            return;
        }

    }

   

  
    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed step. Example: accSpeed 2 with boost
    /// 1.5 adds 3 units a second up to 1.5 × maxSpeed; without a boost, 2 a second up to maxSpeed.
    /// </summary>
    void FixedUpdate()
    {
        if (hasStopFly)
        {
            return;
        }

        // && binds tighter than ||, so this leaves when there is no match, or when the match is
        // neither racing nor in the ready countdown.
        if (MatchManager.Instance.current == null || !MatchManager.Instance.current.isRacing && MatchManager.Instance.current.currentState != MatchState.MATCH_STATE_READY_COUNTDOWN)
        {
            return;
        }

        if (!hasStopFly)
        {
            ApplySteer();
        }
		if (isUsingN2O)
		{
			currentSpeed = Mathf.Min(currentSpeed + accSpeed * playerAddSpeed * Time.deltaTime, maxSpeed * playerAddSpeed);
		}
		else
		{
			currentSpeed = Mathf.Min(currentSpeed + accSpeed * Time.deltaTime, maxSpeed);
		}

        // Holds the car on the ground plane, as Start does, after the controller move.
        if (t.position.y != 0)
        {
            t.position = new Vector3(t.position.x, 0, t.position.z);
        }
    }
}
