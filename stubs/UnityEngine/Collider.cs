// Stands in for UnityEngine.Collider and BoxCollider: hold their settings; there is no physics engine.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}
}
