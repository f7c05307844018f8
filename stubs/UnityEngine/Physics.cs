// Stands in for UnityEngine.Physics and RaycastHit: there is no physics world, so rays hit nothing and no collider
// is found.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 normal;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return new Collider[0];
		}
	}
}
