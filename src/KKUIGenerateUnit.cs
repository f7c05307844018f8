/*
 * Resets the local position to zero and the local scale to one.
 */
using UnityEngine;

public class KKUIGenerateUnit : MonoBehaviour
{
    public TARGET_ANCHOR targetAnchor;


    public void SetPos()
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
    }
}
