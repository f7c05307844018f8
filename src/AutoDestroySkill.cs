/*
 * Destroys its own GameObject once destroyTime seconds have passed after Start.
 */
using UnityEngine;

public class AutoDestroySkill : MonoBehaviour
{
    public float destroyTime = 1.5f;
    // Use this for initialization
    void Start()
    {
        Invoke("realDestroy", destroyTime);
    }

    void realDestroy()
    {
        Destroy(this.gameObject);
    }
}
