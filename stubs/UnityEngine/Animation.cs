// Stands in for UnityEngine.Animation: there are no animation clips here, so nothing plays.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public bool playAutomatically = true;

		// Unity returns false when there is no clip of that name; no clips exist here.
		public bool Play(string animation)
		{
			return false;
		}

		public bool IsPlaying(string name)
		{
			return false;
		}
	}
}
