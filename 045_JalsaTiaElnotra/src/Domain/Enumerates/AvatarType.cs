namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// アバタータイプ
	/// </summary>
	public enum AvatarType
	{
		/// <summary>
		/// 男性
		/// </summary>
		Man,
        
		/// <summary>
		/// 女性
		/// </summary>
		Woman,
        
		/// <summary>
		/// 男の子
		/// </summary>
		Boy,
        
		/// <summary>
		/// 女の子
		/// </summary>
		Girl,
	}
}
