/*
 * Adds up the amount of lotion applied in a model gauge. Once the gauge passes 4000 it resets to
 * zero and emits a filled event. Observers can watch the gauge as a fraction of that threshold.
 * The factory must call Initialize before the gauge methods are used.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Belterel.Domain.UseCase
{
	/// <summary>
	/// 保湿液のユースケース
	/// </summary>
	public class LotionUseCase : ILotionUseCase
	{
		#region 定数
		// 何グラム塗ったら次の段階か
		private const float THRESHOLD_APPLY_GAUGE = 4000f;
		#endregion

		// ==== プロパティ ==== //

		private ILotionModel LotionModel { get; set; }

		/// <summary>
		/// Emits once each time the gauge passes the threshold.
		/// </summary>
		private Subject<Unit> FilledApplyGauge { get; set; }

		// ==== 関数 ==== //

		#region インスタスの操作
		public void IncreaseApplyGauge(float amount)
		{
			this.LotionModel.ApplyGauge += amount;

			// ゲージの上限を越えた場合
			if (THRESHOLD_APPLY_GAUGE < this.LotionModel.ApplyGauge)
			{
				// ゲージをリセットする
				this.ResetApplyGauge();

				// 演出する
				this.FilledApplyGauge.OnNext(Unit.Default);
			}
		}
		#endregion

		public IObservable<float> OnChangedApplyGaugeAsObservable()
		{
			return this.LotionModel.ObserveEveryValueChanged(x => x.ApplyGauge)
                .Select((applyGauge) => {
                    // Scales the gauge to a ratio of the threshold, so 1000 gives 0.25.
                    return applyGauge / THRESHOLD_APPLY_GAUGE;
                }).AsObservable();
		}

		public IObservable<Unit> OnFilledApplyGaugeAsObservable()
		{
			return this.FilledApplyGauge.AsObservable();
		}

		#region プライベート
		private void ResetApplyGauge()
		{
			this.LotionModel.ApplyGauge = 0f;
		}
		#endregion

		#region 初期化
		private void Initialize()
		{
			// モデルの生成
			this.LotionModel = new DefaultModelFactory<LotionModel>().Create();

			// プロパティの初期化
			this.FilledApplyGauge = new Subject<Unit>();
		}
		#endregion

		#region ファクトリ

		/// <summary>
		/// 保湿液のユースケースのファクトリークラス
		/// </summary>
		public class Factory : DefaultUseCaseFactory<LotionUseCase>
		{
			#region コンストラクタ

			/// <summary>
			///  コンストラクタ
			/// </summary>
			public Factory()
			{
			}

			#endregion

			/// <summary>
			/// インスタンスの初期化を行います
			/// </summary>
			/// <param name="instance">インスタンス</param>
			protected override void Initialize(LotionUseCase instance)
			{
				base.Initialize(instance);

				// Creates the model and subject, which IncreaseApplyGauge and the observables
				// depend on.
				instance.Initialize();
			}
		}
		#endregion
	}
}
