namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// ページャーの種類
	/// </summary>
	public enum PagerType
	{
		/// <summary>
		/// 前
		/// </summary>
		Prev,
		
		/// <summary>
		/// 次
		/// </summary>
		Next,
	}
}
