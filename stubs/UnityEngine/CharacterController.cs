// Stands in for UnityEngine.CharacterController, ControllerColliderHit and CollisionFlags: Move moves the transform
// (nothing collides: there is no physics engine).
namespace UnityEngine
{
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;

		public CollisionFlags Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
			return CollisionFlags.None;
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider { get; set; }
	}
}
