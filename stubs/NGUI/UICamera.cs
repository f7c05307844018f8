// Stands in for NGUI's UICamera: the UI object under the pointer (none unless the start or a test sets it).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static GameObject hoveredObject;
}
