/*
 * Spawns the player car and AI cars at child marker transforms when the scene starts, after
 * creating a "match" object that holds the controller for the current match type. LAP, JINJI, GOLD
 * and TAOTAI types use generateCarEx, which walks every descendant marker, putting the player at
 * markers whose name starts with p and AI cars at the rest. Any other type uses killOrPaokuBorn,
 * which takes the player spot from a child named player and AI spots from b-named descendants of
 * p0. AI speed, acceleration and car type come from the PvP config, the level's comma-separated AI
 * car id list, an AIProp on the marker, or random values, in that order of preference.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GernerateCar : MonoBehaviour
{

    /// <summary>
    /// Filled from GetComponentsInChildren, whose index 0 is the searched transform itself, which
    /// is why both loops start at 1.
    /// </summary>
    private Transform[] tfs;

    void Start()
    {
        createCarByMatchType();
    }

	
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Chooses the spawner by MatchManager.matchType; any type outside the four listed, including
    /// TIME, PAOKU, KILL and ADDTIME, goes to killOrPaokuBorn.
    /// </summary>
    private void createCarByMatchType()
    {

        if (MatchManager.matchType == MatchType.LAP_MATCH || MatchManager.matchType == MatchType.JINJI_MATCH || MatchManager.matchType == MatchType.GOLD_MATCH || MatchManager.matchType == MatchType.TAOTAI_MATCH)
        {
            generateCarEx();
        }
        else
        {
            killOrPaokuBorn();
        }
    }

    private void createCar()
    {
        generateCarEx();
    }



    //编辑器生成
    private void generateCarEx()
    {

        GameObject obj;
        GameObject ai;
        // level.aicars holds comma-separated AI car config ids, used one per AI marker in child
        // order; e.g. "3,7" gives carids {"3","7"}.
        LevelConfig level = ConfigManager.GetInstance()._levelsCfgs.GetCfg(ConfigManager.GetInstance().currLevel);
        AicarsConfig carsconfig = ConfigManager.GetInstance()._aicarsCfgs;

        string[] carids = null;
        if (level.aicars != null && level.aicars != string.Empty)
        {
            carids = level.aicars.Split(',');
        }
        int aiIndex = 0;

        List<MatchInfo> ais = new List<MatchInfo>();

        // The new match object carries the controller, and MatchManager.Instance.current points at
        // it before any car spawns.
        GameObject obj1 = new GameObject();
        obj1.name = "match";
        // Stays null for any match type not listed below, and the matchType assignment further down
        // would then throw.
        MatchControllderBase matchController= null;
        //创建匹配管理器
        if (MatchManager.matchType == MatchType.JINJI_MATCH)
        {
            matchController = obj1.AddComponent<PvpMatchControler>();            
        }
        else if (MatchManager.matchType == MatchType.LAP_MATCH)
        {
            matchController = obj1.AddComponent<LapMatchController>();
        }
        else if (MatchManager.matchType == MatchType.GOLD_MATCH)
        {
            matchController = obj1.AddComponent<GoldController>();
        }
        else if (MatchManager.matchType == MatchType.TAOTAI_MATCH)
        {
            matchController = obj1.AddComponent<TaotaiController>();
        }
        MatchManager.Instance.current = matchController;

        obj = gameObject;
        if (obj != null)
        {

            
            // Collects this object and every active descendant as spawn markers.
            tfs = obj.GetComponentsInChildren<Transform>();

            // Except in JINJI, the level's matchtype replaces the static match type as well as the
            // controller's, so later checks such as the GOLD skip read the level's value.
            if (MatchManager.matchType != MatchType.JINJI_MATCH)
            {
                matchController.matchType = MatchManager.matchType = (MatchType)level.matchtype;
            }
            else
            {
                matchController.matchType = MatchManager.matchType;
            }
            for (int i = 1; i < tfs.Length; i++)
            {
                // Each marker is hidden as soon as it is read.
                tfs[i].gameObject.SetActive(false);
                // A marker whose name starts with p spawns the player; the name must not be empty
                // for Substring(0, 1).
                string firstChar = tfs[i].name.Substring(0, 1);
                if (firstChar == "p")
                {
                    // Parses the name's last character as a digit, e.g. p3 gives 3, so player
                    // marker names must end in a digit.
                    int idx = int.Parse(tfs[i].name.Substring(tfs[i].name.Length - 1, 1));


                    obj = Instantiate(Resources.Load(ResourcePathDefine.charcatersPath + "Player")) as GameObject;
                    obj.transform.position = tfs[i].position;
                    // The car takes the marker's world rotation, whatever its parent's rotation.
                    obj.transform.eulerAngles = tfs[i].eulerAngles;
                    // Points the Main Camera's CarCamera at the new player car; this needs an
                    // object named Main Camera that has that component.
                    GameObject mc = GameObject.Find("Main Camera");
                    CarCamera cc = mc.GetComponent<CarCamera>();
                    cc.myCar = obj.GetComponent<Car>();
                    cc.followTarget = obj.transform;
                    
                }
                else
                {
                    // GOLD matches spawn no AI cars; their markers are only hidden.
                    if (MatchManager.matchType == MatchType.GOLD_MATCH)
                    {
                        continue;
                    }

                    ai = Instantiate(Resources.Load(ResourcePathDefine.charcatersPath + "AI")) as GameObject;
                    AIDriver aiDriver = ai.GetComponent<AIDriver>();
                    // In JINJI the PvP controller gets this driver, and the stats come from the
                    // PvP config for MatchManager.pvpCarID, with acceleration divided by 10 and
                    // car type lowered by 1; e.g. accspeed 45 and cartype 3 give 4.5 and 2.
                    if (MatchManager.matchType == MatchType.JINJI_MATCH)
                    {
                        //竞技场pk
                        PvpsConfig trycfg = ConfigManager.GetInstance()._pvpsCfgs;
                        ((matchController as PvpMatchControler)).driver = aiDriver;
                        aiDriver.pvpConfig = trycfg.GetCfg(MatchManager.pvpCarID);
                        if (aiDriver.pvpConfig != null)
                        {
                            aiDriver.maxSpeed = aiDriver.pvpConfig.maxspeed;
                            aiDriver.accSpeed = aiDriver.pvpConfig.accspeed / 10.0f;
                            aiDriver.carType = aiDriver.pvpConfig.cartype - 1;                        
                        }                        
                    }         
                    else if (carids != null && carids.Length > 0 && aiIndex < carids.Length)
                    {
                        aiDriver.aicarConfig = carsconfig.GetCfg(int.Parse(carids[aiIndex]));
                        if (aiDriver.aicarConfig != null)
                        {
                            aiDriver.maxSpeed = aiDriver.aicarConfig.maxspeed;
                            aiDriver.accSpeed = aiDriver.aicarConfig.accspeed / 10.0f;
                            aiDriver.carType = aiDriver.aicarConfig.cartype;
                        }
                    }
                    else
                    {                        
                        // With no id left, an AIProp on the marker sets the values unscaled.
                        // Without one, maxSpeed is 30 to 74, accSpeed 10 to 19 and carType 0 to 9,
                        // since integer Random.Range excludes its upper bound.
                        AIProp aiprop = tfs[i].GetComponent<AIProp>();
                        if (aiprop != null)
                        {
                            aiDriver.maxSpeed = aiprop.maxSpeed;
                            aiDriver.accSpeed = aiprop.accspeed;
                            aiDriver.baseAcc = aiprop.baseAcc;
                            aiDriver.carType = aiprop.partsType;
                        }
                        else
                        {
                            aiDriver.maxSpeed = 30 + UnityEngine.Random.Range(0, 45);
                            aiDriver.accSpeed = 10 + UnityEngine.Random.Range(0, 10);
                            aiDriver.carType = UnityEngine.Random.Range(0, 10);
                        }
                    } 
                    aiDriver.updateCar();
                    ais.Add(ai.GetComponent<MatchInfo>());
                    ai.transform.position = tfs[i].position;
                    // Drops the AI car to height 0 while keeping the marker's x and z.
                    ai.transform.position = new Vector3(ai.transform.position.x, 0, ai.transform.position.z);
                    ai.transform.eulerAngles = tfs[i].eulerAngles;


                    ai.AddComponent<BrokeFly>();

                    // aiIndex advances once per AI spawned, in JINJI too, where the id list is not
                    // read.
                    aiIndex++;

                }

            }


        }


    }
    /// <summary>
    /// Sets an AI driver's stats from the strengthening config for carConfigId, raised by a rate
    /// chosen from the gap max minus min, and sets carLevel in bands of 20 of that gap.
    /// </summary>
    public void pvpcarSpeed(int min, int carConfigId, int max, int carId, AIDriver aiDriver)
    {
        CarConfig carConfig = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)carConfigId);
        QianghuaConfig qianghuaConfig = GameFacadeManager.Instance.getCarQianghuaConfig(carConfigId);

        float maxSpeed = qianghuaConfig.speed;
        float accSpeed = qianghuaConfig.acc / 10.0f;
        // A gap of 25 gives rate 0.12 and level 2, so a config speed of 100 and acc of 50 become
        // 112 and 5.6; a negative gap falls in the first band.
        int distans = max - min;
        float speedRate = 0.0f;
        if (distans < 10)
        {
            speedRate = 0.05f;
            aiDriver.carLevel = 1;

        }
        if (distans >= 10 && distans < 20)
        {
            speedRate = 0.1f;
            aiDriver.carLevel = 1;
        }
        if (distans >= 20 && distans < 30)
        {
            speedRate = 0.12f;
            aiDriver.carLevel = 2;
        }
        if (distans >= 30 && distans < 40)
        {
            speedRate = 0.1f;
            aiDriver.carLevel = 2;
        }
        if (distans >= 40 && distans < 50)
        {
            speedRate = 0.1f;
            aiDriver.carLevel = 3;
        }
        if (distans >= 50 && distans < 60)
        {
            speedRate = 0.15f;
            aiDriver.carLevel = 3;
        }
        if (distans >= 60 && distans < 70)
        {
            speedRate = 0.15f;
            aiDriver.carLevel = 4;
        }
        if (distans >= 70 && distans < 80)
        {
            speedRate = 0.2f;
            aiDriver.carLevel = 4;
        }
        if (distans >= 80)
        {
            speedRate = 0.2f;
            aiDriver.carLevel = 5;
        }

        accSpeed *= (1 + speedRate);
        maxSpeed *= (1 + speedRate);       

        aiDriver.maxSpeed = maxSpeed;
        aiDriver.accSpeed = accSpeed;
        // carType takes the config id itself.
        aiDriver.carType = carConfigId;
    }
    /// <summary>
    /// Spawner for every type outside generateCarEx's four; it needs a direct child named player
    /// and one named p0 that holds the AI markers, and it adds each AI to the controller's
    /// aiPointList.
    /// </summary>
    public void killOrPaokuBorn()
    {
        GameObject obj;
        GameObject ai;


        List<MatchInfo> ais = new List<MatchInfo>();
        string[] carids = null;
        LevelConfig level = ConfigManager.GetInstance()._levelsCfgs.GetCfg(ConfigManager.GetInstance().currLevel);
        AicarsConfig carsconfig = ConfigManager.GetInstance()._aicarsCfgs;

        if (level.aicars != null && level.aicars != string.Empty)
        {
            carids = level.aicars.Split(',');
        }
        int aiIndex = 0;


        GameObject obj1 = new GameObject();
        obj1.name = "match";
        MatchControllderBase matchController = null;
        //创建匹配管理器
        if (MatchManager.matchType == MatchType.TIME_MATCH)
        {
            matchController = obj1.AddComponent<TimeMatchController>();
        }
        else if (MatchManager.matchType == MatchType.PAOKU_MATCH)
        {
            matchController = obj1.AddComponent<PaokuMatchManager>();
        }
        else if (MatchManager.matchType == MatchType.KILL_MATCH)
        {
            matchController = obj1.AddComponent<KillMatchController>();
        }
        else if (MatchManager.matchType == MatchType.ADDTIME_MATCH)
        {
            matchController =obj1.AddComponent<AddTimeMatchController>();
        }
        MatchManager.Instance.current = matchController;
        

        obj = gameObject;
        //player
        Transform tft = null;

        // Find looks only at direct children, by name.
        tft = transform.Find("player");

        obj = Instantiate(Resources.Load(ResourcePathDefine.charcatersPath + "Player")) as GameObject;
        obj.transform.position = tft.position;
        obj.transform.eulerAngles = tft.eulerAngles;
        GameObject mc = GameObject.Find("Main Camera");
        CarCamera cc = mc.GetComponent<CarCamera>();
        cc.myCar = obj.GetComponent<Car>();
        cc.followTarget = obj.transform;
        tft.gameObject.SetActive(false);

        tft = transform.Find("p0");
        tfs = tft.GetComponentsInChildren<Transform>();

        // Here the level's matchtype always replaces the static match type, after the controller
        // was already chosen from the old value.
        matchController.matchType =MatchManager.matchType = (MatchType)level.matchtype;


        for (int i = 1; i < tfs.Length; i++)
        {
            tfs[i].gameObject.SetActive(false);
            // Only descendants named exactly b spawn AI; others are just hidden.
            if (tfs[i].name == "b")
            {
                ai = Instantiate(Resources.Load(ResourcePathDefine.charcatersPath + "AI")) as GameObject;

                AIDriver aiDriver = ai.GetComponent<AIDriver>();
                if (carids != null && carids.Length > 0 && aiIndex < carids.Length)
                {
                    aiDriver.aicarConfig = carsconfig.GetCfg(int.Parse(carids[aiIndex]));
                    if (aiDriver.aicarConfig != null)
                    {
                        aiDriver.maxSpeed = aiDriver.aicarConfig.maxspeed;
                        aiDriver.accSpeed = aiDriver.aicarConfig.accspeed / 10.0f;
                        aiDriver.carType = aiDriver.aicarConfig.cartype;
                    }
                }
                else
                {
                    AIProp aiprop = tfs[i].GetComponent<AIProp>();
                    if (aiprop != null)
                    {
                        aiDriver.maxSpeed = aiprop.maxSpeed;
                        aiDriver.accSpeed = aiprop.accspeed;
                        aiDriver.baseAcc = aiprop.baseAcc;
                        aiDriver.carType = aiprop.partsType;
                    }
                    else
                    {                        
                        aiDriver.maxSpeed = 30 + UnityEngine.Random.Range(0, 45);
                        aiDriver.accSpeed = 10 + UnityEngine.Random.Range(0, 10);
                        aiDriver.carType = UnityEngine.Random.Range(0, 10);
                    }
                }
                aiDriver.updateCar();
                aiIndex++;


                ai.AddComponent<BrokeFly>();

                ai.transform.position = tfs[i].position;
                ai.transform.position = new Vector3(ai.transform.position.x, 0, ai.transform.position.z);
                ai.transform.eulerAngles = tfs[i].eulerAngles;

                // In PAOKU with level.nixing equal to 1, AI cars face opposite the marker's
                // forward.
                if (MatchManager.matchType == MatchType.PAOKU_MATCH && level.nixing == 1)
                {
                    ai.transform.forward = -ai.transform.forward;
                }

                //给比赛管理加载ai 车
                MatchControllderBase.currentMatchController.aiPointList.Add(ai.transform);
            }




        }


        // A second pass over every descendant of this object turns off the renderer of each b
        // marker.
        tft = transform;
        tfs = tft.GetComponentsInChildren<Transform>();
        for (int i = 1; i < tfs.Length; i++)
        {
            if (tfs[i].name == "b")
            {
                tfs[i].renderer.enabled = false;
            }
        }
    }
}
