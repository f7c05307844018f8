// Stands in for Circler, the camera orbit-by-drag helper: whether a drag is orbiting the camera (no drag here).
using UnityEngine;

public class Circler : MonoBehaviour
{
	public bool m_IsStartDrag;
}
