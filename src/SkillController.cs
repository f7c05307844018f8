using System.Collections.Generic;
using UnityEngine;

public class SkillController : MonoBehaviour
{
    private CarBase playerMgr;

    void Start()
    {
        // Needs a CarBase on the same GameObject and registers this component as its skillController.
        playerMgr = GetComponent<CarBase>();
        playerMgr.skillController = this;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void PeformSkill(SkillType type)
    {
        // Skill types with no case here do nothing.
        switch (type)
        {
            case SkillType.SpeedUp:
                SoundController.instance.PlayEffectSound("acceleration-edit01", false, 100, false, true);

                playerMgr.applyN2O(2.5f,1.6f);

                break;
            case SkillType.Shield:
                SoundController.instance.PlayEffectSound("shield-04", false, 100, false, true);
                SkillManager.createSkill(SkillType.Shield, playerMgr, null);
                break;
            case SkillType.Misslile:
                
                List<MatchInfo> matchInfo = MatchControllderBase.currentMatchController.matchInfos;

                // The missile is aimed at the car in first place. Unlike the other skills, it
                // plays no sound here.
                CarBase target = MatchControllderBase.currentMatchController.matchInfos[0].car;

                SkillManager.createSkill(SkillType.Misslile, playerMgr, target);

                break;
            case SkillType.Thunder:
                SoundController.instance.PlayEffectSound("thunder-edit01", false, 100, false, true);

                matchInfo = MatchControllderBase.currentMatchController.matchInfos;

                // Shows a tip only for a Car caster in a PvpMatchControler match. close() is
                // called straight after setting the text.
                if (playerMgr is Car && MatchControllderBase.currentMatchController is PvpMatchControler)
                {
                    Tip1UI tip1ui = UIManager.GetInstance().openUI(PageType.tip1) as Tip1UI;
                    tip1ui.setLab("成功攻击对手！");
                    tip1ui.close();
                }
                SkillManager.createSkill(SkillType.Thunder, playerMgr, null);
                break;
        }
    }

    // A skill card picked up on the track (Item): one more of that skill in its slot of the match
    // buttons, 1 speed-up, 2 shield, 3 thunder.
    public void equipSkill(SkillType type)
    {
        switch (type)
        {
            case SkillType.SpeedUp:
                ConfigManager.GetInstance().currItem1 = 1;
                break;
            case SkillType.Shield:
                ConfigManager.GetInstance().currItem2 = 1;
                break;
            case SkillType.Thunder:
                ConfigManager.GetInstance().currItem3 = 1;
                break;
        }
        NewMatchUI ui = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
        ui.resetItem();
    }
}
