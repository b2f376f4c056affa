namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// 寿司のインデックス
	/// </summary>
	public enum SushiIndex
	{
		/// <summary>
		/// 一番左
		/// </summary>
		First,
		
		/// <summary>
		/// 真ん中
		/// </summary>
		Second,
		
		/// <summary>
		/// 一番右
		/// </summary>
		Third,
	}
}
