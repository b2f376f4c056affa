namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// 魚の種類
	/// </summary>
	public enum FishType
	{
		/// <summary>
		/// マグロ
		/// </summary>
		Tuna,
		
		/// <summary>
		/// 鮭
		/// </summary>
		Salmon,
		
		/// <summary>
		/// 鯖
		/// </summary>
		Mackerel,
		
		/// <summary>
		/// イワシ
		/// </summary>
		Sardines,
		
		/// <summary>
		/// たい
		/// </summary>
		SeaBream,
		
		/// <summary>
		/// ブリ
		/// </summary>
		Yellowtail,
		
		/// <summary>
		/// 穴子
		/// </summary>
		SeaEel,
		
		/// <summary>
		/// 海老
		/// </summary>
		Shrimp,
		
		/// <summary>
		/// イカ
		/// </summary>
		Squid,
		
		/// <summary>
		/// イクラ
		/// </summary>
		SalmonRoe,
		
		/// <summary>
		/// ホタテ
		/// </summary>
		Scallop,
		
		/// <summary>
		/// あかあし
		/// </summary>
		ArkShell,

		/// <summary>
		/// 赤貝
		/// </summary>
		SurfClam,

		/// <summary>
		/// 蛸
		/// </summary>
		Octpus,
	}
}
