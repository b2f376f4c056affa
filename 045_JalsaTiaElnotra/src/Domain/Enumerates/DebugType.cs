namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// デバッグの種類
	/// </summary>
	public enum DebugType
	{
		/// <summary>
		/// 釣り
		/// </summary>
		Fishing,
		
		/// <summary>
		/// すし屋さん
		/// </summary>
		Sushi,
	}
}
