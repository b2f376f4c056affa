namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// アバターの髪の毛の色のタイプ
	/// </summary>
	public enum AvatarHairColorType
	{
		/// <summary>
		/// 茶色
		/// </summary>
		Brown,
		
		/// <summary>
		/// 空色
		/// </summary>
		LightBlue,
		
		/// <summary>
		/// 緑色
		/// </summary>
		LightGreen,
		
		/// <summary>
		/// 紺色
		/// </summary>
		NavyBlue,
		
		/// <summary>
		/// ピンク
		/// </summary>
		Pink,
		
		/// <summary>
		/// 赤色
		/// </summary>
		Red,
		
		/// <summary>
		/// 黄色
		/// </summary>
		Yellow,
	}
}
