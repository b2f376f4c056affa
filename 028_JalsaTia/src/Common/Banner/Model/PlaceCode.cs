namespace JalsaTia.Common.Banner.Model
{
	/// <summary>
	/// The enum values are stored in order, so new values go at the end.
	/// </summary>
	public enum PlaceCode
	{
		/// <summary>
		/// Unknown .
		/// </summary>
		Unknown,

		Gummi
	}
}
