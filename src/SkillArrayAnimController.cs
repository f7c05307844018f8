/*
 * Keeps a list of animation names and can destroy its GameObject after a given number of seconds
 * through the DelayToDestory coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillArrayAnimController : MonoBehaviour
{
    public List<string> animList = new List<string>();
    // Use this for initialization
    void Start()
    {
    }

    public void StartAnimation()
    {
    }

    public void StopAnimation()
    {
    }

    IEnumerator DelayToDestory(float time)
    {
        yield return new WaitForSeconds(time);

        Destroy(gameObject);

    }
}
