/*
 * Track trigger kinds; Nil is 0, so an unset field reads as Nil.
 */
using UnityEngine;

public enum MPTrackTriggerType
{
    Nil = 0,
    Fly,
    Normal,
}
