// Stands in for Unity's engine: UnityEngine.Behaviour, a component that can be switched on and off
// (switching a MonoBehaviour calls its OnEnable/OnDisable).
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value)
					return;
				enabledFlag = value;
				if (this is MonoBehaviour && owner != null)
					World.Refresh((MonoBehaviour)this);
			}
		}
	}
}
