// Stands in for UnityEngine.Physics and RaycastHit: there is no physics world, so rays hit nothing. OverlapSphere
// finds only what a trigger report (World.Trigger, the start's `trigger` command) put in contact, until the next
// frame ends, with a trigger object within the radius.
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
			System.Collections.Generic.List<Collider> found = new System.Collections.Generic.List<Collider>();
			foreach ((GameObject trigger, Collider other) in World.contacts)
				if (trigger != null && other != null && Vector3.Distance(trigger.transform.position, position) <= radius && !found.Contains(other))
					found.Add(other);
			return found.ToArray();
		}
	}
}
