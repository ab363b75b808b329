namespace AnimationOrTween
{
	/// <summary>
	/// Animation or tween direction.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The numeric values act as signs: -1 for reverse, 1 for forward, 0 for toggle.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
