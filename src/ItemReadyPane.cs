/*
 * Drives one skill slot on the pre-race item screen. Start wires the two buttons. The upgrade
 * button maps skillId 1, 2 or 3 to the SpeedUp, Thunder or Shield skill, raises that skill's level
 * through GameFacadeManager, and shows the result on tipL for one second.
 */
using UnityEngine;

public class ItemReadyPane : MonoBehaviour {

    public UISprite spIcon;
    public UIButton huoquBtn;
    public UIButton qianghuaBtn;
    public UILabel jieshaoL;
    public UILabel priceL;
    /// <summary>
    /// Only 1, 2 and 3 select a skill; any other value upgrades nothing and the tip shows an empty
    /// string.
    /// </summary>
    public int skillId;

    public UILabel tipL;

    // Use this for initialization
    void Start () {

        UIEventListener.Get(huoquBtn.gameObject).onClick = huoquDown;
        UIEventListener.Get(qianghuaBtn.gameObject).onClick = qianghuaDown;
	
	}

    public void huoquDown(GameObject go)
    {
     
    }

    /// <summary>
    /// 技能提示
    /// </summary>
    /// <param name="go"></param>
    public void qianghuaDown(GameObject go)
    {
        Debug.Log("fuck---");
        bool isMax = false;
        string str = string.Empty;
        if (skillId == 1)
        {
            str = "速度技能+1";
            // addSkillLevel returns true once the skill is at max level, which swaps the "+1" text
            // for the max-level text.
            isMax =  GameFacadeManager.Instance.addSkillLevel(SkillType.SpeedUp);
            if (isMax)
            {
                str = "速度满级";
            }
        }
        if (skillId == 2)
        {
            str = "闪电技能+1";
            isMax = GameFacadeManager.Instance.addSkillLevel(SkillType.Thunder);
            if (isMax)
            {
                str = "闪电满级";
            }
        }
        if (skillId == 3)
        {
            str = "护盾技能+1";
            isMax = GameFacadeManager.Instance.addSkillLevel(SkillType.Shield);
            if (isMax)
            {
                str = "护盾满级";
            }
        }
        tip(str);
    }

    private void tip(string tipText)
    {
        tipL.gameObject.SetActive(true);
        tipL.text = tipText;
        // Invoke finds the method by its name, so renaming aa stops the tip from hiding.
        Invoke("aa",1f);
    }

    private void aa()
    {
        tipL.gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
