/*
 * Drives a missile skill launched from sourceCar. Start places it 0.8 above the source, detaches
 * it and copies the source's speed, and Update then runs whichever step execFunc holds. The first
 * frame only switches to move, which adds 5 to speed each frame and destroys the missile after 4
 * seconds. Touching a root tagged as the source's enemy slows that car, plays an effect on it and
 * destroys the missile.
 */
using UnityEngine;

public class Missle : SKillControllerBase
{
    public delegate void exec();

    float curr;
    exec execFunc;

    float speed = 30;

    float tmpT = 0;
	// Use this for initialization
	void Start () {
        curr = Time.time;
        // Parenting first and then setting local position and rotation lines the missile up with
        // the source before it is detached.
        transform.parent = sourceCar.transform;
        transform.localPosition = new Vector3(0, 0.8f, 0);
        transform.localRotation = Quaternion.identity;

        transform.parent = null;
        // The starting speed equals the source's current speed.
        speed = sourceCar.currentSpeed;
        execFunc = idle;
	}
    void idle()
    {
        execFunc = move;
    }

    void OnTriggerEnter(Collider other)
    {
        string enemyTag = string.Empty ;
        // An AI source aims at the Player tag; any other source aims at AI.
        if(sourceCar.transform.root.tag == "AI")
        {
            enemyTag = "Player";
        }else{
            enemyTag = "AI";
        }
        if(other.transform.root.tag ==enemyTag)
        {
            // The struck car takes the hit and the effect, whatever car the missile was aimed at.
            this.targetCar = other.transform.root.GetComponent<CarBase>();
            //播放特效
            GameObject effectobj = Instantiate(Resources.Load(ResourcePathDefine.aniPath + "TongYong_BufEff04")) as GameObject;

            SKillControllerBase sc = effectobj.AddComponent<SKillControllerBase>();
            sc.setSource(this.targetCar, null, this.targetCar.transform.position,false, 2f,false);

            // A car already hit by a speed effect is not slowed again.
            if (!this.targetCar.isBeHitBySpeed)
            {
                this.targetCar.subCarSpeed(200, 1);
            }
            Destroy(this.gameObject);
        }

    }
    void move()
    {
        speed += 5;
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        if (Time.time - curr > 4)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Drifts right at 5 per second while moving forward, and switches to move after 0.8 seconds.
    /// </summary>
    void leftRight()
    {
        transform.Translate(Vector3.right * Time.deltaTime * 5);
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        
        tmpT += Time.deltaTime;
        if (tmpT > 0.8f)
        {
            transform.parent = null;
            execFunc = move;
        }
    }

    /// <summary>
    /// Homes on the match's player car, adding 2 to speed each frame, and hits once the remaining
    /// distance fits in one frame's travel, sending the car flying.
    /// </summary>
    void go()
    {
        targetCar = MatchControllderBase.currentMatchController.myCar;
        if (targetCar == null)
        {
            execFunc = move;
            return;
        }
        speed += 2;
        transform.LookAt(targetCar.transform);

        transform.Translate(Vector3.forward * speed * Time.deltaTime);

        if (Vector3.Distance(transform.position, targetCar.transform.position) <= speed * Time.deltaTime)
        {
            //播放特效
            GameObject effectobj = Instantiate(Resources.Load(ResourcePathDefine.aniPath + "TongYong_BufEff04")) as GameObject;

            SKillControllerBase sc = effectobj.AddComponent<SKillControllerBase>();
            sc.setSource(this.targetCar, null, this.targetCar.transform.position, false, 2f, false);

            targetCar.setFly();
            Destroy(this.gameObject);
        }
    }
	// Update is called once per frame
	void Update () {
        execFunc.Invoke();
	}
}
