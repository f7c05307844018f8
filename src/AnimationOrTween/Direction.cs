using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Animation play style determines the tween playback direction and reset value.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Signed values: Reverse and Forward are negatives of each other, and Toggle is zero.
		/// </summary>
		Reverse = -1,
		Toggle	=  0,
		Forward =  1,
	}
}
