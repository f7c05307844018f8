// Stands in for Skidmarks, the tyre-skid-mark mesh builder: the game only keeps a reference to it; nothing is drawn.
using UnityEngine;

public class Skidmarks : MonoBehaviour
{
}
