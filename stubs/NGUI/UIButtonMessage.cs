// Stand-in for NGUI's UIButtonMessage: the inspector wiring of a button to a page's handler, as a prefab holds it.
// On click it sends functionName to target (itself when none is set), with the button's GameObject as the argument.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
