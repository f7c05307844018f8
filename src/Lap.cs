/*
 * Marks a lap line. Each Player or AI root that enters the trigger while the match is not over
 * raises its car's curLap and sets its lapcount to LAPNUM. For the player it also starts a
 * coroutine that shows the lap or finish banner a second later in ADDTIME and LAP matches.
 */
using System.Collections;
using UnityEngine;

public class Lap : MonoBehaviour
{
    public int LAPNUM = 0;
    private LevelConfig cfg;

    private Car c;

    private float displayT;

    public GameObject finishObj;
    public GameObject startObj;
    public GameObject lap1Obj;
    public GameObject lap2Obj;

    void Start()
    {        
        // All banners start hidden; ADDTIME matches show the start banner.
        setAll(false);
        if (MatchManager.matchType == MatchType.ADDTIME_MATCH)
        {
            startObj.gameObject.SetActive(true);
        }
     
    }
    void setAll(bool isOpen = false)
    {
        finishObj.gameObject.SetActive(isOpen);
        startObj.gameObject.SetActive(isOpen);
        lap1Obj.gameObject.SetActive(isOpen);
        lap2Obj.gameObject.SetActive(isOpen);
    }
    void Update()
    {

    }

    IEnumerator displayLap(Car c, int num)
    {
        // Waits until a second has passed since displayT; a later crossing resets displayT and
        // lengthens the wait for coroutines still running.
        while (Time.time - displayT < 1)
        {
            yield return 0;
        }
        if (MatchManager.matchType == MatchType.ADDTIME_MATCH)
        {
            if (c.curLap == 0)
            {
                setAll(false);
                lap1Obj.gameObject.SetActive(true);
            }
            if (c.curLap == 1)
            {
                setAll(false);
                lap2Obj.gameObject.SetActive(true);
            }
            // num is the configured finish lap count, so with 3 laps the finish banner shows at
            // curLap 2; this check runs after the lap banners, so it wins when they coincide.
            if (c.curLap == num - 1)
            {
                setAll(false);
                finishObj.gameObject.SetActive(true);
            }
           
        }
        if (MatchManager.matchType == MatchType.LAP_MATCH)
        {
            // LAP matches clear all banners and show only the finish one.
            setAll(false);
            if (c.curLap == num - 1)
            {
                setAll(false);
                finishObj.gameObject.SetActive(true);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
		if (MatchControllderBase.currentMatchController != null && !MatchControllderBase.currentMatchController.gameOverPostFlag) {
			if (other.transform.root.tag == "Player") {
				if (c == null) {
					c = other.transform.root.GetComponent<Car> ();
				}
				c.curLap++;
				int num = MatchControllderBase.currentMatchController.cfg.finishLapNum;
				displayT = Time.time;
				StartCoroutine (displayLap (c, num));
				c.lapcount = LAPNUM;
			} else if (other.transform.root.tag == "AI") {
				AIDriver a = other.transform.root.GetComponent<AIDriver> ();
				a.curLap++;
				a.lapcount = LAPNUM;
			}
		}
    }

    private void openFinish()
    {
        if (finishObj != null)
        {
            finishObj.SetActive(true);
        }
    }
	
}
