using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Don't touch.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Same signs as Direction: -1 for reverse, 0 for none, 1 for forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable		=  0,
		DisableAfterForward =  1,
	}
}
