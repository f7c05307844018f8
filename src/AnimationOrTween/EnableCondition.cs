using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Whether the OnClick function will happen immediately, or will wait for the animation to finish.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing is zero, the default value of an unset field.
		/// </summary>
		DoNothing		= 0,
		EnableThenPlay	= 1,
	}
}
