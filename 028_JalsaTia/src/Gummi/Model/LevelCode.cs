namespace JalsaTia.Gummi.Model
{
	/// <summary>
	/// Difficulty levels from easiest to hardest. Values follow the declaration order.
	/// </summary>
	public enum LevelCode
	{
		/// <summary>
		/// やさしい.
		/// </summary>
		Easy,

		/// <summary>
		/// ふつう.
		/// </summary>
		Normal,

		/// <summary>
		/// むずかしい.
		/// </summary>
		Hard,

		/// <summary>
		/// かなりむずかしい.
		/// </summary>
		VeryHard,
	}
}
