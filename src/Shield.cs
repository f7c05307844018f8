/*
 * Skill effect that marks its source car as shielded for OpTime seconds and then hides itself;
 * open restarts the timer, and isForever keeps it up with no expiry.
 */
using UnityEngine;

public class Shield : SKillControllerBase
{
    public float ttTime;
    public float OpTime = 5f;
    public bool isRun = true;
    public bool isForever = false;
    public bool isPlayer = false;
    // Use this for initialization
    void Start()
    {
        // Registers as the shield SkillManager reopens; relies on sourceCar being set by
        // setSource, which createSkill calls before Start runs.
        SkillManager.myShield = this;
        ttTime = Time.time;
        this.sourceCar.isShield = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (isForever)
        {
            return;
        }
        if (isRun && (Time.time - ttTime > OpTime))
        {
            this.sourceCar.isShield = false;
            // Deactivating instead of destroying lets open reuse this object.
            this.gameObject.SetActive(false);
            isRun = false;
        }
    }

    public void open()
    {
        ttTime = Time.time;
        isRun = true;
        this.sourceCar.isShield = true;
        this.gameObject.SetActive(true);
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.tag == "AI")
        {
            // Contact only calls Attacked on AI cars in lap, time and JINJI matches.
            if (MatchManager.matchType == MatchType.LAP_MATCH || MatchManager.matchType == MatchType.TIME_MATCH
                || MatchManager.matchType == MatchType.JINJI_MATCH)
            {
                AIDriver aid = other.transform.root.GetComponent<AIDriver>();
                aid.Attacked();
            }
        }
    }
}
