/*
 * Moves a missile skill forward at 150 per second. On each physics step it turns by its angle to
 * the wall on its right and checks a sphere of radius for a rival car. It destroys itself after
 * six seconds or at the first valid hit. On a hit, a kill match sends the car flying and updates
 * the match UI, other matches slow the car, and an explosion effect is parented to it.
 */
using UnityEngine;

public class DualMissileCrtl : SKillControllerBase
{
    public float radius = 1f;
    public float fAccelerateSpeed = 70f;
    public float maxSpeed = 200f;
    public float maxDistance = 40f;

    private float fYOffset = 1f;

    GameObject _hitObj;
    float tmpT = 0f;
    public float speed = 0;
    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Passes Vector3.zero on in place of pos, so any position given here is dropped.
    /// </summary>
    public override void setTarget(CarBase source, CarBase target, Vector3 pos, bool isFollow = true, float valueTime = 0, bool isOne = true)
    {
        base.setTarget(source, target, Vector3.zero, isFollow, valueTime, isOne);
    }

    /// <summary>
    /// Two AI cars never hit each other; otherwise a Player or AI target counts only when it is not
    /// the caster's own root.
    /// </summary>
    public bool IsVaildTarget(Transform Caster, Transform hitObject)
    {
        if(Caster.CompareTag("AI") && hitObject.CompareTag("AI"))
        {
            return false;
        }
        if (hitObject.CompareTag("Player") || hitObject.CompareTag("AI"))
            return Caster != hitObject.transform.root;

        return false;
    }

    public float getAngle()
    {
        RaycastHit hit;
        // Casts only against the Wall layer, up to 1000 units to the right; with no wall found the
        // correction is 0 and the heading is unchanged.
        if (Physics.Raycast(transform.position, transform.right, out hit, 1000, 1 << LayerMask.NameToLayer("Wall")))
        {
            Vector3 normal = hit.normal;
            // The angle between the forward direction and the normal of a wall on the right.
            // The result is 90 minus that, so a parallel wall gives 0.
            float angle = Mathf.Acos(Vector3.Dot(transform.forward.normalized, normal.normalized)) * Mathf.Rad2Deg;
            return 90 - angle;
        }
        return 0f;
    }

    void FixedUpdate()
    {
        if (_hitObj != null)
        {
            return;
        }
		speed = 150f;
        tmpT += Time.deltaTime;
        if (tmpT > 6f)
        {
            Destroy(gameObject);
            return;
        }
        float angle = getAngle();

        // Builds a fresh rotation about the local up axis from the current yaw plus the wall
        // correction, e.g. a yaw of 30 and a correction of 5 gives 35.
        transform.rotation = Quaternion.AngleAxis(transform.localEulerAngles.y + angle, transform.up);
        transform.position += transform.forward * speed * Time.deltaTime;

        Collider[] colliders = Physics.OverlapSphere(transform.position, radius);
        GameObject hit = null;
        foreach (Collider collider in colliders)
        {
            if (IsVaildTarget(sourceCar.transform, collider.transform))
            {
                hit = collider.transform.root.gameObject;
                CarBase c = hit.transform.root.GetComponent<CarBase>();
                if (MatchControllderBase.currentMatchController as KillMatchController != null)
                {
                    c.setFly();
                    NewMatchUI mUI = UIManager.GetInstance().getUI(PageType.match) as NewMatchUI;
                    if (mUI != null)
                    {
                        mUI.openKillLab("摧毁车数:",MatchManager.Instance.current.finishedBox.ToString());
                    }
                }
                else
                {
                    // A car already slowed by a speed hit is left alone; otherwise subCarSpeed
                    // gets its current speed minus 5 and 2.
                    if (!c.isBeHitBySpeed)
                        c.subCarSpeed(c.currentSpeed - 5f, 2f);
                }
                break;
            }

        }

        if (hit != null)
        {
            _hitObj = hit;
            SoundController.instance.PlayEffectSound("k47-missilehits", false, 5f, false, true);

            // The effect is placed on the hit car with a fixed local offset, turn and scale, and
            // an AutoDestroySkill removes it after 2 seconds.
            GameObject effectobj = Instantiate(Resources.Load(ResourcePathDefine.aniPath + "baozha")) as GameObject;
            effectobj.transform.parent = hit.transform;
            effectobj.transform.localPosition = new Vector3(0f, 0f, -1.5f);
            effectobj.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
            effectobj.transform.localScale = new Vector3(10f, 10f, 10f);
            AutoDestroySkill addk = effectobj.AddComponent<AutoDestroySkill>();
            addk.destroyTime = 2f;
            Destroy(gameObject);
            return;
        }
    }

    void OnDisable()
    {
        _hitObj = null;
    }
}
