using UnityEngine;

namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState,
	}

	/// <summary>
	/// The sign matches Direction: -1 means reverse and 1 means forward.
	/// </summary>
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// The tween will update either forward or will play backwards.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Numeric values act as a sign, so they can multiply a play direction. Toggle (0) flips
		/// the current one.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
     
/// <summary>
/// Ease options.
/// </summary>
public enum EasingType
{
    /// <summary>
    /// Step comes first, so the default value is 0 (Step), not Linear.
    /// </summary>
    Step,
    Linear,
	Sine,
	Quadratic,
	Cubic,
	Quartic,
	Quintic
}
