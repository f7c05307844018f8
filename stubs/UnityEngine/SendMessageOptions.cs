// Stands in for Unity's engine: UnityEngine.SendMessageOptions (whether a message without receiver is an error).
namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}
}
