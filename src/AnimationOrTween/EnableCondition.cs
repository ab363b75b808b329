namespace AnimationOrTween
{
	/// <summary>
	/// Defines what happens to the animation when the object gets enabled.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do not touch the animation.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// Enable and immediately play a forward animation.
		/// </summary>

		EnableThenPlay = 1,
	}
}
