namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// 顔の状態
	/// </summary>
	public enum AvatarFaceState
	{
		/// <summary>
		/// 普通
		/// </summary>
		Normal,
		
		/// <summary>
		/// 食べてる
		/// </summary>
		Eating,
		
		/// <summary>
		/// 笑顔
		/// </summary>
		Smile,
	}
}
