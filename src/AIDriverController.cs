using UnityEngine;

/// <summary>
/// Driver controller component of a car (Car.ai, AIDriver.driverController). ViewPointBehaviour
/// draws the view points of its children while displayDebugInfo is set.
/// </summary>
public class AIDriverController : MonoBehaviour
{
	public bool displayDebugInfo;
}
