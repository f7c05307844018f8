using System.Collections.Generic;
using UnityEngine;

public class SkillController : MonoBehaviour
{
    private CarBase playerMgr;

    void Start()
    {
        // Needs a CarBase on the same GameObject and registers this component as its skillPre.
        playerMgr = GetComponent<CarBase>();
        playerMgr.skillPre = this;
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

                playerMgr.SpeedUp(2.5f,1.6f);

                break;
            case SkillType.Shield:
                SoundController.instance.PlayEffectSound("shield-04", false, 100, false, true);
                SkillManager.createSkill(SkillType.Shield, playerMgr, null);
                break;
            case SkillType.Misslile:
                
                List<MatchInfo> matchInfo = MatchControllderBase.inst.matchInfos;

                // The missile is aimed at whatever GetTopRank returns. Unlike the other skills, it
                // plays no sound here.
                CarBase target = MatchControllderBase.inst.GetTopRank();

                SkillManager.createSkill(SkillType.Misslile, playerMgr, target);

                break;
            case SkillType.Thunder:
                SoundController.instance.PlayEffectSound("thunder-edit01", false, 100, false, true);

                matchInfo = MatchControllderBase.inst.matchInfos;

                // Shows a tip only for a Car caster in a PvpMatchControler match. close() is
                // called straight after setting the text.
                if (playerMgr is Car && MatchControllderBase.inst is PvpMatchControler)
                {
                    Tip1UI tip1ui = UIManager.GetInstance().openUI(PageType.tip1) as Tip1UI;
                    tip1ui.setLab("成功攻击对手！");
                    tip1ui.close();
                }
                SkillManager.createSkill(SkillType.Thunder, playerMgr, null);
                break;
        }
    }
}
