namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// 寿司の種類
	/// </summary>
	public enum SushiType
	{
		/// <summary>
		/// Sea items use the same names as FishType but in a different order, so convert between
		/// the two by name, never by numeric value.
		/// </summary>
		ArkShell,     // 赤貝
		Mackerel,     // 鯖
		Octpus,       // 蛸
		Salmon,       // 鮭
		SalmonRoe,    // イクラ
		Sardines,     // いわし
		Scallop,      // ホタテ
		SeaBream,     // 鯛
		SeaEel,       // 穴子
		Shrimp,       // 海老
		Squid,        // イカ
		SurfClam,     // 青貝
		Tuna,         // マグロ
		Yellowtail,   // ブリ
		AvocadoRoll,  // アボカドロール
		CucumberRoll, // きゅうりロール
		IceChocolate, // アイスチョコ
		IceVanilla,   // アイスバニラ
		Parfait,      // パフェ
		SoyBeans,     // 枝豆
		TunaRoll,     // ツナロール
		Pop,          // ポップ
		Egg,          // 目玉やき
		Sparerib,     // スペアリブ
		Steak,        // ステーキ
		Ham,          // ハム
		Tenpura,      // 天ぷら
		Rice,         // 白米
	}
}
