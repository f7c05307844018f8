/*
 * Static factory that spawns skill effects from Resources prefabs and wires them to the casting
 * and target cars. Thunder and missile both load the dual-missile prefab but attach different
 * controllers. A shield request reopens the caller's existing shield when possible, or else builds
 * one whose duration comes from the Shield item config.
 */
using UnityEngine;

public class SkillManager : MonoBehaviour
{
    /// <summary>
    /// Read only for Car sources: 1 makes the next new shield permanent and moves to 2, after which
    /// Car shield requests return at once.
    /// </summary>
    public static int awayShiled = 0;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Set by Shield.Start, so it holds the most recently started shield.
    /// </summary>
    public static Shield myShield = null;
    public static void createSkill(SkillType skillType, CarBase source, CarBase target = null)
    {
        GameObject skill = null;
        ItemConfig info = null;
        if (skillType == SkillType.Thunder)
        {
            SoundController.instance.PlayEffectSound("K42-FrozenHits", false, 30f, false, true);
            skill = Instantiate(Resources.Load(ResourcePathDefine.SKILLPath + "SK_DualMissile_BufEff")) as GameObject;
            // Parenting and then zeroing copies the source's pose; clearing the parent below
            // leaves the effect in world space at that pose.
            skill.transform.parent = source.transform;
            skill.transform.localPosition = new Vector3(0f,0f,0f);
            skill.transform.localEulerAngles = Vector3.zero;

            DualMissileCrtl thunder = skill.AddComponent<DualMissileCrtl>();
            thunder.sourceCar = source;
            thunder.targetCar = target;
            thunder.transform.parent = null;
        }
        else if (skillType == SkillType.Misslile)
        {
            skill = Instantiate(Resources.Load(ResourcePathDefine.SKILLPath + "SK_DualMissile_BufEff")) as GameObject;
            Missle missile = skill.AddComponent<Missle>();
            // Follows the source with no auto-destroy delay and keeps the prefab's scale.
            missile.setSource(source, target, Vector3.zero, true, 0f, false);
        }
        else if (skillType == SkillType.Shield)
        {
            if(source is Car&&awayShiled==2)
            {
                return;
            }

            // Only the car's own shield is reopened: myShield is the last shield any car raised.
            if (myShield != null && myShield.sourceCar == source)
            {
                myShield.open();
                return;
            }

            skill = Instantiate(Resources.Load(ResourcePathDefine.SKILLPath + "SK_Shield")) as GameObject;
            Shield shield = skill.AddComponent<Shield>();

            if (source is Car)
            {
                if (awayShiled == 1)
                {
                    awayShiled = 2;
                    shield.isForever = true;
                }
                // If no config is found, OpTime keeps its field default of 5 seconds.
                info = GameFacadeManager.Instance.getSkillItem(SkillType.Shield);
                if (info != null)
                {
                    shield.OpTime = info.opTime;
                }
            }
            else
            {
                AIDriver ai = source as AIDriver;
                if (ai != null)
                {
                    string[] skillItem = null;
                    if (ai.aicarConfig != null && ai.aicarConfig.skillLevel!=null&& ai.aicarConfig.skillLevel != string.Empty)
                    {
                        // The third comma entry is passed to getSkillItem; for example "1,2,3"
                        // passes 3. Fewer than three entries keep the default OpTime, and a
                        // non-numeric entry makes int.Parse throw.
                        skillItem = ai.aicarConfig.skillLevel.Split(',');
                        if (skillItem != null && skillItem.Length > 2)
                        {
                            info = GameFacadeManager.Instance.getSkillItem(SkillType.Shield, int.Parse(skillItem[2]));
                            if (info != null)
                            {
                                shield.OpTime = info.opTime;
                            }
                        }
                    }
                }
            }
            shield.setSource(source, target, Vector3.zero, true, 0f, false);
        }
    }
}
