namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// 寿司の状態
	/// </summary>
	public enum SushiState
	{
		/// <summary>
		/// シャリ
		/// </summary>
		Raw,
		
		/// <summary>
		/// ネタ
		/// </summary>
		Fillet,
		
		/// <summary>
		/// トッピング
		/// </summary>
		Topping,
		
		/// <summary>
		/// 皿
		/// </summary>
		Plate,
	}
}
