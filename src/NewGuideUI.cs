/*
 * Holds the tutorial overlay. guideExec is the current guide step, starting as idle; useSkill1
 * points the tiger sprite at the match screen's first skill button, shows the tip and pauses time.
 */
using UnityEngine;

public class NewGuideUI : UIBase
{
    public GameObject tipUI;
    public UILabel tipL;
    public UISprite tiger;
    private NewMatchUI matchUI;

    public delegate void guide();
    public guide guideExec;

    void Start()
    {
        guideExec = idle;
        matchUI = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
    }

    public void open()
    {
        Refresh(null);
    }

    void Update()
    {

    }

    void idle()
    {

    }
    void useSkill1()
    {
        tiger.transform.position = matchUI.skill1Btn.transform.position;
        tipUI.gameObject.SetActive(true);
        // timeScale 0 stops time-based updates until something sets it back.
        Time.timeScale = 0;
    }
}
