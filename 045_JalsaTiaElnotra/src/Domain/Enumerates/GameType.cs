namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// ゲームの種類
	/// </summary>
	public enum GameType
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
