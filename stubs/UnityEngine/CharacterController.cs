// Stands in for UnityEngine.CharacterController and ControllerColliderHit: Move moves the transform
// (nothing collides: there is no physics engine).
namespace UnityEngine
{
	public class CharacterController : Collider
	{
		public float radius = 0.5f;

		public void Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider { get; set; }
	}
}
