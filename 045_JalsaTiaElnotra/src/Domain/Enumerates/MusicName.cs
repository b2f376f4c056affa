namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// 音楽の種類
	/// </summary>
	public enum MusicName
	{
		/// <summary>
		/// メイン
		/// </summary>
		Main,
		
		/// <summary>
		/// 海
		/// </summary>
		Sea,
		
		/// <summary>
		/// 寿司作っているシーン
		/// </summary>
		Sushi,
	}
}
