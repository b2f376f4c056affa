namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// シーンの名前
	/// </summary>
	public enum SceneName
	{
		/// <summary>
		/// タイトル
		/// </summary>
		Title,
		
		/// <summary>
		/// タイトルペアレント
		/// </summary>
		Title_Parent,
		
		/// <summary>
		/// メニュー開始時
		/// </summary>
		Menu,

		/// <summary>
		/// 釣りゲーム
		/// </summary>
		Fishing,
		
		/// <summary>
		/// 釣りゲーム開始時
		/// </summary>
		Fishing_Ready,

		/// <summary>
		/// お寿司出来る前
		/// </summary>
		Prepare,
	
		/// <summary>
		/// お寿司ゲーム
		/// </summary>
		Sushi,
		
		/// <summary>
		/// お寿司ゲームのチュートリアル
		/// </summary>
		Sushi_Tutorial,
		
		/// <summary>
		/// リザルト
		/// </summary>
		Result,
		
		/// <summary>
		/// ゲーム終了
		/// </summary>
		Finish,
		
		/// <summary>
		/// ゲーム終了アドバタイズ
		/// </summary>
		Finish_Advertise
	}
}
