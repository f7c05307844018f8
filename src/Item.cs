/*
 * Makes a pickup that reacts to a car tagged Player by playing its eat effect and applying the
 * pickup's type. Type 0 counts a coin and updates the coin label, type 1 equips a random skill
 * card, and type 2 adds 10 seconds in a time match. The pickup then hides its model child and
 * trigger, and shows them again after 2 seconds.
 */
using UnityEngine;
using System;

public class Item : MonoBehaviour {
    //0 金币 1 技能卡 2 加时
    public int type = 1;
    public bool isPlayerEat = true;
    SkillType t;
    BoxCollider collider;

    Transform obj;

    NewMatchUI ui;

    Car mycar;


	// Use this for initialization
	void Start () {

        // Each type has its own model child, which hide and show toggle.
        if (type == 0)
        {
            obj = transform.Find("jinbi");
        }
        else if (type == 1)
        {
            obj = transform.Find("f_dj01");
        }
        else if (type == 2)
        {
            obj = transform.Find("y_danqi");
        }
        
        
        collider = transform.GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.tag == "Player")
        {
            eat(other);
        }
        
    }

    void eat(Collider other)
    {
        if (mycar == null)
        {
            // The player's car is taken from the current match controller on the first pickup and
            // cached.
            mycar =MatchControllderBase.currentMatchController.myCar;
        }
        mycar.openEatEffect();

        //金币
        if (type == 0)
        {
            MatchControllderBase.currentMatchController.recoinNum++;
            if (ui == null)
            {
                ui = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
            }
            // The label shows coins eaten times the car's m_curBreakCoinCount, e.g. 4 coins at 5
            // each shows 20.
            ui.coinNumL.text = (MatchControllderBase.currentMatchController.recoinNum * mycar.m_curBreakCoinCount).ToString();
        }

        //加时
        else if (type == 2)
        {
            if (MatchControllderBase.currentMatchController as TimeMatchController != null)
            {
                (MatchControllderBase.currentMatchController as TimeMatchController).addTime(10);
            }
        }
        //技能卡
        else if (type == 1)
        {
            randomSKill();
            // The card goes to the toucher's root SkillController, and a pickup counter in
            // ConfigManager is raised.
            SkillController skc = other.transform.root.GetComponent<SkillController>();
            skc.equipSkill(t);
            ConfigManager.GetInstance().curItemskill++;
        }

        
        hide();
        Invoke("show", 2f);
    }

    void hide()
    {
        obj.gameObject.SetActive(false);
        collider.enabled = false;
    }

    void show()
    {
        // CancelInvoke clears any other pending Invoke on this component before the pickup
        // reappears.
        CancelInvoke();
        obj.gameObject.SetActive(true);

        collider.enabled = true;
    }

    void randomSKill()
    {
        // Range(1, 4) returns 1 to 3: one of the three skill cards.
        int rnd = UnityEngine.Random.Range(1, 4);
        if (rnd == 2)
        {
            t = SkillType.Thunder;
        }
        else if (rnd == 3)
        {
            t = SkillType.Shield;
        }
        else if (rnd == 1)
        {
            t = SkillType.SpeedUp;
        }
    }
}
