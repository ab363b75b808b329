namespace AnimationOrTween
{
	/// <summary>
	/// Defines what happens to an object after an animation plays.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Disable the object after the animation plays in the reverse direction.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Do not touch the object at all.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disable the object after the animation plays in the forward direction.
		/// </summary>

		DisableAfterForward = 1,
	}
}
