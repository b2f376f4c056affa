namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// 泳ぐ方向
	/// </summary>
	public enum SwimmingDirection
	{
		/// <summary>
		/// 左
		/// </summary>
		Left,
		
		/// <summary>
		/// 右
		/// </summary>
		Right,
	}
}
