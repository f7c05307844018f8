/*
 * Base for skill effect objects: it records the casting and target cars and places the effect
 * either at a given world position or parented under one car with zeroed local pose. It can also
 * reset scale and schedule self-destruction. setTarget attaches to the target car and setSource to
 * the source car; otherwise the two behave the same.
 */
using UnityEngine;

public class SKillControllerBase : MonoBehaviour
{

    public CarBase sourceCar;
    public CarBase targetCar;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public virtual void setTarget(CarBase source, CarBase target, Vector3 pos, bool isFollow = true, float valueTime = 0f, bool isOne=true)
    {
        this.sourceCar = source;
        this.targetCar = target;

        if (!isFollow)
        {
            this.transform.position = pos;
          
        }
        else
        {
            // Following parents the effect to target, so target must be non-null here, and pos is
            // ignored.
            this.transform.parent = target.transform;
            this.transform.localPosition = Vector3.zero;
            this.transform.localEulerAngles = Vector3.zero;
        }

        // With isOne false the prefab's own scale is kept.
        if (isOne)
        {
            this.transform.localScale = Vector3.one;
        }

        // A positive valueTime adds an AutoDestroySkill with that delay; zero or negative leaves
        // the effect alive.
        if (valueTime > 0)
        {
            AutoDestroySkill ads = gameObject.AddComponent<AutoDestroySkill>();
            ads.destroyTime = valueTime;
        }
    }

    public virtual void setSource(CarBase source, CarBase target, Vector3 pos, bool isFollow = true, float valueTime = 0f, bool isOne = true)
    {
        this.sourceCar = source;
        this.targetCar = target;
        if (!isFollow)
        {
            this.transform.position = pos;
        }
        else
        {
            this.transform.parent = source.transform;
            this.transform.localPosition = Vector3.zero;
            this.transform.localEulerAngles = Vector3.zero;
        }

        if (isOne)
        {
            this.transform.localScale = Vector3.one;
        }

        if (valueTime > 0)
        {
            AutoDestroySkill ads = gameObject.AddComponent<AutoDestroySkill>();
            ads.destroyTime = valueTime;
        }
    }
}
