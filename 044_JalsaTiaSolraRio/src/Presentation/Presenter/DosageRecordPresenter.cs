/*
 * Plays the medicine record book timeline and unloads its own additively loaded scene when that
 * timeline stops. That unload is what DosagePresenter waits for before it starts form selection.
 * The presenter also exposes the prescription form and dosage held by ShowDosageRecordUseCase,
 * along with tablet models, for the view. The nested Factory fills its use cases.
 */
using UnityEngine;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using JalsaTia.SolraRio.Domain.UseCase;
using UniRx;
using System;
using UnityEngine.Playables;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.SolraRio.Domain.Model;
using UniRx.Triggers;
using static JalsaTia.SolraRio.Domain.Enumerates.TimelineName;
using DosageRecordEntity = JalsaTia.SolraRio.Data.Entity.TimelineEntity.DosageRecord;
using CAFU.Routing.Domain.UseCase;
using UnityEngine.SceneManagement;
using CAFU.Routing.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Presentation.Presenter {
	/// <summary>
	/// お薬記録のPresenterです。
	/// </summary>
	public class DosageRecordPresenter
		: ITimelinePresenter<DosageRecord, DosageRecordEntity> {

		public ITimelineUseCase<DosageRecord, DosageRecordEntity> TimelineUseCase { get; private set; }

		private RoutingUseCase RoutingUseCase { get; set; }

		public string AnalyticsSceneName {
			get {
				return "dosage_record";
			}
		}

		private TabletPrescriptionUseCase TabletPrescriptionUseCase { get; set; }

		private ShowDosageRecordUseCase ShowDosageRecordUseCase { get; set; }

		/// <summary>
		/// 生成した処方箋を取得します。
		/// </summary>
		public DosageFormType DosageFormType => this.ShowDosageRecordUseCase.DosageFormType;

		/// <summary>
		/// 生成した処方箋を取得します。
		/// </summary>
		public DosageType DosageType => this.ShowDosageRecordUseCase.DosageType;
		
		/// <summary>
		/// シーンスタートしたら呼ばれるメソッドです。
		/// </summary>
		public void StartScene() {
			this.PlayShowRecordBookTimeline();
		}
		
		/// <summary>
		/// お薬記録を見せるタイムラインを再生します。
		/// </summary>
		private void PlayShowRecordBookTimeline() {
			// The stop handler is attached before Play so the stop is not missed. Both calls look
			// up the same ShowRecordBook director.
			this.StartObservingShowRecordBookTimeline();
			this.GetPlayableDirector(DosageRecord.ShowRecordBook).Play();
		}

		/// <summary>
		/// お薬記録を見せるタイムラインを監視します。
		/// </summary>
		private void StartObservingShowRecordBookTimeline() {
			this.GetPlayableDirector(DosageRecord.ShowRecordBook)
					.OnBehaviourStopAsObservable()
					.Subscribe((_) => {
						// Unloading this scene is the signal DosagePresenter waits on to begin
						// form selection.
						RoutingUseCase.UnloadScene(SceneName.Dosage_Record.GetFullQualifiedSceneName());
					});
		}

		/// <summary>
		/// タブレットのモデルを取得します。
		/// </summary>
		public ITabletModel GetTabletModel(int index) {
			// The index is passed through unchecked to TabletPrescriptionUseCase.
			return TabletPrescriptionUseCase.GetTabletModel(index);
		}
		
		/// <summary>
		/// シーンを閉じる時にコールされるメソッドです。
		/// </summary>
		public void FinishScene() {
		}
		#region ここから、初期化に関わるメソッド
		private void Initialize() { }
		public class Factory : DefaultPresenterFactory<DosageRecordPresenter> {
		protected override void Initialize(DosageRecordPresenter instance) {
			// base.Initialize runs first, then the four use cases are assigned, then
			// instance.Initialize. StartScene needs TimelineUseCase and RoutingUseCase to be set
			// by then.
			base.Initialize(instance);
			instance.TimelineUseCase = new TimelineUseCase<DosageRecord, DosageRecordEntity>.Factory().Create();
			instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
			instance.TabletPrescriptionUseCase = new TabletPrescriptionUseCase.Factory().Create();
			instance.ShowDosageRecordUseCase = new ShowDosageRecordUseCase.Factory().Create();
			instance.Initialize();
		}}
		#endregion
	}
}
