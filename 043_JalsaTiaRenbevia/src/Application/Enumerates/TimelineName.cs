namespace JalsaTia.Renbevia.Application.Enumerates
{
	/// <summary>
	/// タイムライン名を表します.
	/// </summary>
	public static class TimelineName
	{
		/// <summary>
		/// ハイスコアの表示演出名
		/// </summary>
		public enum ChallengeHighestScore
		{
			/// <summary>
			/// 表示
			/// </summary>
			Show,
		}

		/// <summary>
		/// 評価の表示演出名
		/// </summary>
		public enum Evaluation
		{
			/// <summary>
			/// 表示
			/// </summary>
			ShowResult,

			///<summary>
			/// 移送作業結果演出 Star3
			///</summary>
			TransmissionGasResultStar3,

			///<summary>
			/// 移送作業結果演出 Star2
			///</summary>
			TransmissionGasResultStar2,

			///<summary>
			/// 移送作業結果演出 Star1
			///</summary>
			TransmissionGasResultStar1,

			///<summary>
			/// 輸送作業結果演出 Star3
			///</summary>
			TransportGasResultStar3,

			///<summary>
			/// 輸送作業結果演出 Star2
			///</summary>
			TransportGasResultStar2,

			///<summary>
			/// 輸送作業結果演出 Star1
			///</summary>
			TransportGasResultStar1,

			/// <summary>
			/// 表示
			/// </summary>
			ShowResultPost,

			/// <summary>
			/// 表示演出
			/// </summary>
			Effect1,

			/// <summary>
			/// 表示演出
			/// </summary>
			Effect2,

			/// <summary>
			/// 表示演出
			/// </summary>
			Effect3,

			/// <summary>
			/// 表示
			/// </summary>
			ShowBG,
		}

		/// <summary>
		/// タンカーへの積み込みの演出
		/// </summary>
		public enum LoadedOnTanker
		{
			/// <summary>
			/// 船に乗る
			/// </summary>
			LoadedOnTanker
		}

		/// <summary>
		/// 掘削作業（ガス田全体像）の演出
		/// </summary>
		public enum MiningGasDrill
		{
			/// <summary>
			/// ドリル１
			/// </summary>
			DrillStepOne,

			/// <summary>
			/// ドリル２
			/// </summary>
			DrillStepTwo
		}

		/// <summary>
		/// 掘削作業（ポンプによる注水、ボトム探知）の演出
		/// </summary>
		public enum MiningGasPump
		{
			/// <summary>
			/// ポンプ1回目
			/// </summary>
			PumpWater,

			/// <summary>
			/// リピート
			/// </summary>
			PumpRepeatWater,

			/// <summary>
			/// ポンプ停止
			/// </summary>
			SprayWater
		}

		/// <summary>
		///　掘削作業（掘削完了）の演出
		/// </summary>
		public enum MiningGasResult
		{
			/// <summary>
			/// ガスが吹き上げる
			/// </summary>
			MoveGas
		}

		/// <summary>
		/// タイトルの演出
		/// </summary>
		public enum TitleParent
		{
			/// <summary>
			/// 表示
			/// </summary>
			Show,

			/// <summary>
			/// 非表示
			/// </summary>
			Hide,
		}

		/// <summary>
		/// 移送作業の演出
		/// </summary>
		public enum TransmissionGas
		{
			/// <summary>
			/// ガスタンク生成
			/// </summary>
			Start,

			/// <summary>
			/// ボイスでのガイド表示
			/// </summary>
			VoiceTapButtonGuideShow,

			/// <summary>
			/// タップガイド表示
			/// </summary>
			TapButtonGuideShow,

			/// <summary>
			/// 作業完了
			/// </summary>
			Finish,

			/// <summary>
			/// 30％を超えた
			/// </summary>
			OnReach30RateGauge,

			/// <summary>
			/// 60%を超えた
			/// </summary>
			OnReach60RateGauge,

			/// <summary>
			/// 100パーを超えた
			/// </summary>
			OnReachMaxGauge,
		}

		/// <summary>
		/// 移送作業チュートリアル画面演出
		/// </summary>
		public enum TransmissionGasTutorial
		{
			/// <summary>
			/// 表示演出
			/// </summary>
			Show,

			/// <summary>
			/// 非表示
			/// </summary>
			Hide,
		}

		/// <summary>
		/// 移送作業結果画面演出
		/// </summary>
		public enum TransmissionGasResult
		{
			/// <summary>
			/// Star Animation
			/// </summary>
			ResultStar1,

			/// <summary>
			/// Star2 Animation
			/// </summary>
			ResultStar2,

			/// <summary>
			/// Star3 Animation
			/// </summary>
			ResultStar3,
		}

		/// <summary>
		/// 輸送作業チャレンジ版の演出
		/// </summary>
		public enum TransportGasChallengeResult
		{
			/// <summary>
			/// Star Animation
			/// </summary>
			ResultStar1,

			/// <summary>
			/// Star2 Animation
			/// </summary>
			ResultStar2,

			/// <summary>
			/// Star3 Animation
			/// </summary>
			ResultStar3,
		}

		/// <summary>
		/// 輸送作業結果画面演出
		/// </summary>
		public enum TransportGasResult
		{
			/// <summary>
			/// Star Animation
			/// </summary>
			ResultStar1,

			/// <summary>
			/// Star2 Animation
			/// </summary>
			ResultStar2,

			/// <summary>
			/// Star3 Animation
			/// </summary>
			ResultStar3,
		}

		/// <summary>
		/// タンカーが到着したタイムライン演出名を表します.
		/// </summary>
		public enum TransportGasTankerArriver
		{
			/// <summary>
			/// タンカー到着
			/// </summary>
			TankerArrive,
		}

		/// <summary>
		/// 輸送作業（搬送スタート）の演出
		/// </summary>
		public enum TransportGasTruckStart
		{
			/// <summary>
			/// スタッフの準備
			/// </summary>
			StaffReady,
		}

		/// <summary>
		/// 輸送作業チュートリアル画面の演出
		/// </summary>
		public enum TransportGasTutorial
		{
			/// <summary>
			/// 表示演出
			/// </summary>
			Show,

			/// <summary>
			/// 非表示
			/// </summary>
			Hide,
		}

		public enum MiningGas { }

		public enum TransportGas { }
	}
}
