/*
 * Runs the prescription scene, which is loaded on top of the reception scene. Starting the scene
 * plays the prescription timeline, and when that timeline stops the presenter asks routing to
 * unload this same scene. The nested factory assigns every use case and then calls Initialize, so
 * the properties that StartScene, GetTabletModel and the two dosage getters read are unset until
 * the factory has run. The dosage values and tablet models are passed straight through from the
 * show-prescription and tablet-prescription use cases.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolraRio.Domain.Enumerates;
using static JalsaTia.SolraRio.Domain.Enumerates.TimelineName;
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Domain.UseCase;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Domain.Model;
using JalsaTia.SolraRio.Utility;

namespace JalsaTia.SolraRio.Presentation.Presenter
{
	/// <summary>
    /// 処方箋シーンのPresenter
    /// </summary>
	public class ReceptPrescriptionPresenter : CAFU.Timeline.Presentation.Presenter.ITimelinePresenter<ReceptPrescription, SolraRio.Data.Entity.TimelineEntity.ReceptPrescription>
	{
		/// <summary>
        /// TimelineUseCaseを取得する
        /// </summary>
		public ITimelineUseCase<ReceptPrescription, SolraRio.Data.Entity.TimelineEntity.ReceptPrescription> TimelineUseCase { get; private set; }
		/// <summary>
        /// Routing Use Case.
        /// </summary>
        RoutingUseCase RoutingUseCase
        {
            get;
            set;
        }
		/// <summary>
        /// シーン名
        /// </summary>
        public string AnalyticsSceneName => "recept_prescription";
		/// <summary>
        /// TabletPrescription Use Case.
        /// </summary>
        TabletPrescriptionUseCase TabletPrescriptionUseCase
        {
            get;
            set;
        }
		/// <summary>
        /// ShowPrescription Use Case.
        /// </summary>
        ShowPrescriptionUseCase ShowPrescriptionUseCase
        {
            get;
            set;
        }
		/// <summary>
        /// 所持している DosageFormType(Poco) を返します
        /// </summary>
        public DosageFormType DosageFormType => ShowPrescriptionUseCase.DosageFormType;
		/// <summary>
        /// 所持している DosageType(Poco) を返します
        /// </summary>
        public DosageType DosageType => ShowPrescriptionUseCase.DosageType;
		/// <summary>
        /// シーンを開始する
        /// </summary>
        public void StartScene()
        {
            // The scene's only work on start is the prescription timeline; unloading follows from
            // that timeline's stop, not from FinishScene, which does nothing.
            PlayPrescriptionTimeline();
        }
		/// <summary>
        /// 処方箋のスコア演出Timelineを再生する
        /// </summary>
        void PlayPrescriptionTimeline()
		{
			// The director is looked up through this presenter's timeline interface, which relies
			// on the TimelineUseCase assigned by the factory. The stop handler is subscribed
			// before Play so that a stop raised during playback is not missed.
			var director = this.GetPlayableDirector(ReceptPrescription.Prescription);
			// Timelineが再生終了したら、処方箋シーンをアンロードする
			director.OnBehaviourStopAsObservable().Subscribe(_ =>
			{
				// ReceptPresenter listens for the unload of this exact full scene name with
				// OnUnloadSceneAsObservable, so this unload is what lets the reception scene go on
				// to its record-book timeline.
				RoutingUseCase.UnloadScene(SceneName.Recept_Prescription.GetFullQualifiedSceneName());
			});
			// Timelineを再生する。
			director.Play();
		}
		/// <summary>
        /// 錠剤モデルを取得する
        /// </summary>
        public ITabletModel GetTabletModel(int index)
        {
            // The index is forwarded unchanged, so any range rule and any result for a bad index
            // come from TabletPrescriptionUseCase.
            return TabletPrescriptionUseCase.GetTabletModel(index);
        }
		/// <summary>
        /// シーンを終了する
        /// </summary>
        public void FinishScene()
        {
        }
		#region Initialize
        /// <summary>
        /// Presenterの初期化処理を行う
        /// </summary>
        void Initialize()
        {
        }
		#region MyRegion
        /// <summary>
        /// ReceptPrescriptionPresenterのファクトリ
        /// </summary>
        public class Factory : DefaultPresenterFactory<ReceptPrescriptionPresenter>
        {
            /// <summary>
            /// 初期化
            /// </summary>
            /// <param name="instance">インスタンス</param>
            protected override void Initialize(ReceptPrescriptionPresenter instance)
            {
                // The base factory setup runs first, and only then are the use cases created and
                // attached.
                base.Initialize(instance);
                instance.TimelineUseCase = new TimelineUseCase<ReceptPrescription, SolraRio.Data.Entity.TimelineEntity.ReceptPrescription>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TabletPrescriptionUseCase = new TabletPrescriptionUseCase.Factory().Create();
                instance.ShowPrescriptionUseCase = new ShowPrescriptionUseCase.Factory().Create();
                
                // Initialize is called last, so it can rely on every use case assigned above. It
                // is empty here, so nothing else is set up for this presenter.
                instance.Initialize();
            }
        }
        #endregion
        #endregion
	}    
}
