// Stands in for UnityEngine.ParticleSystem: keeps its playback time; no particles are drawn.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float time;

		public void Simulate(float t, bool withChildren, bool restart)
		{
			time = restart ? t : time + t;
			if (withChildren)
			{
				foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>())
				{
					if (child != this)
						child.time = restart ? t : child.time + t;
				}
			}
		}
	}
}
