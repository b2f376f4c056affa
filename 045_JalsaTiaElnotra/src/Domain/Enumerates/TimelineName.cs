namespace JalsaTia.Elnotra.Domain.Enumerates
{
	/// <summary>
	/// タイムラインの名前
	/// </summary>
	public static class TimelineName
	{
		/// <summary>
		/// タイトル
		/// </summary>
		public enum Title
		{
			/// <summary>
			/// 表示
			/// </summary>
			Show,
		}

		/// <summary>
		/// タイトルペアレント
		/// </summary>
		public enum TitleParent
		{
			/// <summary>
			/// 表示
			/// </summary>
			Show,
			
			/// <summary>
			/// 隠す
			/// </summary>
			Hide
		}
		
		/// <summary>
		/// メニュー
		/// </summary>
		public enum Menu
		{
			/// <summary>
			/// ゲーム開始
			/// </summary>
			Show,
			
			/// <summary>
			/// 決定ボタン（釣りゲーム）
			/// </summary>
			DeterminateFishing,
			
			/// <summary>
			/// 決定ボタン（すし屋さんゲーム）
			/// </summary>
			DeterminateSushi,
		}

		/// <summary>
		/// 釣りゲーム開始時
		/// </summary>
		public enum FishingReady
		{
			/// <summary>
			/// 表示
			/// </summary>
			Show,
			
			/// <summary>
			/// シーンを表示
			/// </summary>
			Show_ShowScene,
			
			/// <summary>
			/// 隠す
			/// </summary>
			Hide,
		}

		/// <summary>
		/// 釣りシーン
		/// </summary>
		public enum Fishing
		{
			/// <summary>
			/// 開始
			/// </summary>
			ShowStart,
			
			/// <summary>
			/// 終了
			/// </summary>
			ShowFinish,
			
			/// <summary>
			/// 捕まえた
			/// </summary>
			ShowCatch,
			
			/// <summary>
			/// 見る
			/// </summary>
			ShowCatch_ShowCatchFish,
			
			/// <summary>
			/// 捕まえたマグロ
			/// </summary>
			ShowCatch_Fish_Tuna,
			
			/// <summary>
			/// 捕まえた鮭
			/// </summary>
			ShowCatch_Fish_Salmon,
			
			/// <summary>
			/// 捕まえた鯖
			/// </summary>
			ShowCatch_Fish_Mackerel,
			
			/// <summary>
			/// 捕まえたイワシ
			/// </summary>
			ShowCatch_Fish_Sardines,
			
			/// <summary>
			/// 捕まえたタイ
			/// </summary>
			ShowCatch_Fish_SeaBream,
			
			/// <summary>
			/// 捕まえたハマチ
			/// </summary>
			ShowCatch_Fish_Yellowtail,
			
			/// <summary>
			/// 捕まえた穴子
			/// </summary>
			ShowCatch_Fish_SeaEel,
			
			/// <summary>
			/// 捕まえた海老
			/// </summary>
			ShowCatch_Fish_Shrimp,
			
			/// <summary>
			/// 捕まえたイカ
			/// </summary>
			ShowCatch_Fish_Squid,
			
			/// <summary>
			/// 捕まえたイクラ
			/// </summary>
			ShowCatch_Fish_SalmonRoe,
			
			/// <summary>
			/// 捕まえたホタテ
			/// </summary>
			ShowCatch_Fish_Scallop,
			
			/// <summary>
			/// 捕まえたアカアシ
			/// </summary>
			ShowCatch_Fish_ArkShell,

			/// <summary>
			/// 捕まえた赤貝
			/// </summary>
			ShowCatch_Fish_SurfClam,

			/// <summary>
			/// 捕まえた蛸
			/// </summary>
			ShowCatch_Fish_Octpus,
			
			/// <summary>
			/// ホタテを見る
			/// </summary>
			ShowShellfish_ShowScallop,
			
			/// <summary>
			/// ホタテを泳がせる
			/// </summary>
			ShowShellfish_ShowScallop_SwimScallop,

			/// <summary>
			/// アカアシを見る
			/// </summary>
			ShowShellfish_ShowArkShell,
			
			/// <summary>
			/// アカアシを泳がせる
			/// </summary>
			ShowShellfish_ShowArkShell_SwimArkShell,
			
			/// <summary>
			/// 赤貝を見る
			/// </summary>
			ShowShellfish_ShowSurfClam,
			
			/// <summary>
			/// 赤貝を泳がせる
			/// </summary>
			ShowShellfish_ShowSurfClam_SwimSurfClam,
		}

		/// <summary>
		/// 寿司準備
		/// </summary>
		public enum Prepare
		{
			/// <summary>
			/// シャリ追加左
			/// </summary>
			ChangeSushiStateFillet_SushiLeft,
		
			/// <summary>
			/// シャリ追加真ん中
			/// </summary>
			ChangeSushiStateFillet_SushiCenter,

			/// <summary>
			/// シャリ追加右
			/// </summary>
			ChangeSushiStateFillet_SushiRight,
		
			/// <summary>
			/// トッピング追加左
			/// </summary>
			ChangeSushiStateTopping_SushiLeft,
		
			/// <summary>
			/// トッピング追加真ん中
			/// </summary>
			ChangeSushiStateTopping_SushiCenter,

			/// <summary>
			/// トッピング追加右
			/// </summary>
			ChangeSushiStateTopping_SushiRight,
			
			/// <summary>
			/// シャリ追加待ち左
			/// </summary>
			WaitSushiStateFillet_SushiLeft,
		
			/// <summary>
			/// シャリ追加待ち真ん中
			/// </summary>
			WaitSushiStateFillet_SushiCenter,

			/// <summary>
			/// シャリ追加待ち右
			/// </summary>
			WaitSushiStateFillet_SushiRight,
		
			/// <summary>
			/// トッピング追加待ち左
			/// </summary>
			WaitSushiStateTopping_SushiLeft,
		
			/// <summary>
			/// トッピング追加待ち真ん中
			/// </summary>
			WaitSushiStateTopping_SushiCenter,

			/// <summary>
			/// トッピング追加待ち右
			/// </summary>
			WaitSushiStateTopping_SushiRight,
			
			/// <summary>
			/// 終了
			/// </summary>
			Finish,
		}

		/// <summary>
		/// お寿司を作る前
		/// </summary>
		public enum SushiTutorial
		{
			/// <summary>
			/// チュートリアル
			/// </summary>
			Tutorial,
			
			/// <summary>
			/// シーンを非表示
			/// </summary>
			HideScene,
		}


		/// <summary>
		/// リザルト
		/// </summary>
		public enum Result
		{
			/// <summary>
			/// 開始
			/// </summary>
			Show,
			
			/// <summary>
			/// 太鼓開始
			/// </summary>
			StartDrumroll,
			
			/// <summary>
			/// 太鼓終了
			/// </summary>
			FinishDrumroll,
			
			/// <summary>
			/// スコア更新
			/// </summary>
			UpdateScore,
			
			/// <summary>
			///評価1
			/// </summary>
			Result1,
			
			/// <summary>
			///評価2
			/// </summary>
			Result2,
			
			/// <summary>
			///評価3
			/// </summary>
			Result3,
            
			/// <summary>
			///評価4
			/// </summary>
			Result4,
            
			/// <summary>
			///評価5
			/// </summary>
			Result5,
		}

		/// <summary>
		/// すし屋さん
		/// </summary>
		public enum Sushi
		{
			/// <summary>
			/// 開始
			/// </summary>
			ShowStart,
			
			/// <summary>
			/// 終了
			/// </summary>
			ShowFinish,
		}
	}
}
