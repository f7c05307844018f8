/*
 * Three input sources numbered 0 to 2: acceleration, touch and NGUI.
 */
using UnityEngine;

public enum InputType
{
    Acceleration = 0,
    Touch = 1,
    NGUI = 2,
}
