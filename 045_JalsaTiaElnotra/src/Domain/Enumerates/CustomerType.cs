namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// お客さんの種類
	/// </summary>
	public enum CustomerType
	{
		/// <summary>
		/// 父
		/// </summary>
		Father,
		
		/// <summary>
		/// 母
		/// </summary>
		Mother,
		
		/// <summary>
		/// 子
		/// </summary>
		Child,
	}
}
