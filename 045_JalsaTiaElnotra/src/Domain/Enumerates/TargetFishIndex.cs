namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// ターゲットすべき魚のインデックス
	/// </summary>
	public enum TargetFishIndex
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
