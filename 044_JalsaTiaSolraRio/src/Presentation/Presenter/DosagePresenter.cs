/*
 * Runs the medicine scene as a chain of events. StartScene plays music, subscribes to the
 * selection and narration use cases, and loads the medicine record scene additively. When that
 * scene unloads, form selection begins. Each stage plays a timeline, and when that timeline stops,
 * SelectCorrectPrescriptionUseCase prepares the next choice. The view reports picks back through
 * the public Select and Finish methods. After the dosage choice, DescribeDosageUseCase narrates,
 * and its finish event plays the Hide timeline. When Hide stops, a result is logged and the scene
 * moves to Finish. The Factory must fill every use case before StartScene runs.
 */
using UnityEngine;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using JalsaTia.SolraRio.Domain.UseCase;
using UniRx;
using System;
using System.Linq;
using UnityEngine.Playables;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;
using UniRx.Triggers;
using static JalsaTia.SolraRio.Domain.Enumerates.TimelineName;
using DosageEntity = JalsaTia.SolraRio.Data.Entity.TimelineEntity.Dosage;
using CAFU.Routing.Domain.UseCase;
using UnityEngine.SceneManagement;
using CAFU.Routing.Domain.Model;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolraRio.Utility;

namespace JalsaTia.SolraRio.Presentation.Presenter {
	/// <summary>
	/// お薬のPresenterです。
	/// </summary>
	public class DosagePresenter
		: ITimelinePresenter<Dosage, DosageEntity>,
		  IMusicPresenter<MusicName> {

		/// <summary>
		/// Set only by the Factory, like every use case property in this class.
		/// </summary>
		public ITimelineUseCase<Dosage, DosageEntity> TimelineUseCase { get; private set; }

		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

		private RoutingUseCase RoutingUseCase { get; set; }

		private TransitionUseCase TransitionUseCase { get; set; }

		/// <summary>
		/// Scene label given to every analytics event logged here: both show events and the final
		/// result.
		/// </summary>
		public string AnalyticsSceneName {
			get {
				return "dosage";
			}
		}

		private PersonUseCase PersonUseCase { get; set; }

		private TabletPrescriptionUseCase TabletPrescriptionUseCase { get; set; }

		private ShowDosageRecordUseCase ShowDosageRecordUseCase { get; set; }

		private SelectCorrectPrescriptionUseCase SelectCorrectPrescriptionUseCase { get; set; }

		private DescribeDosageUseCase DescribeDosageUseCase { get; set; }

		private DosageUseCase DosageUseCase { get; set; }

		private DosageFormUseCase DosageFormUseCase { get; set; }

		#region ここからSelectCorrectPrescriptionUseCase関連

		/// <summary>
		/// Pass-through that lets views subscribe to the selection use case's stream without
		/// holding the use case. The same holds for the seven methods below in this region.
		/// </summary>
		public IObservable<Unit> OnPrepareDosageFormSelectionObservable() {
			return this.SelectCorrectPrescriptionUseCase.OnPrepareDosageFormSelectionObservable();
		}

		public IObservable<DosageFormType> OnSuccessDosageFormSelectionObservable() {
			return this.SelectCorrectPrescriptionUseCase.OnSuccessDosageFormSelectionObservable();
		}

		public IObservable<DosageFormType> OnFailDosageFormSelectionObservable() {
			return this.SelectCorrectPrescriptionUseCase.OnFailDosageFormSelectionObservable();
		}

		public IObservable<Unit> OnFinishSelectingDosageFormTypeObservable() {
			return this.SelectCorrectPrescriptionUseCase.OnFinishSelectingDosageFormTypeObservable();
		}

		public IObservable<Unit> OnPrepareDosageSelectionObservable() {
			return this.SelectCorrectPrescriptionUseCase.OnPrepareDosageSelectionObservable();
		}

		public IObservable<DosageType> OnSuccessDosageSelectionObservable() {
			return this.SelectCorrectPrescriptionUseCase.OnSuccessDosageSelectionObservable();
		}

		public IObservable<DosageType> OnFailDosageSelectionObservable() {
			return this.SelectCorrectPrescriptionUseCase.OnFailDosageSelectionObservable();
		}

		public IObservable<Unit> OnFinishSelectingDosageTypeObservable() {
			return this.SelectCorrectPrescriptionUseCase.OnFinishSelectingDosageTypeObservable();
		}
		#endregion

		#region ここからDosageFormUseCase関連

		/// <summary>
		/// お薬の形のモデルを取得します。
		/// </summary>
		public IDosageFormModel GetDosageFormModel(DosageFormType dosageFormType) {
			// Delegates straight to DosageFormUseCase, so any handling of an unknown form type is
			// left to that use case.
			return this.DosageFormUseCase.GetDosageFormModel(dosageFormType);
		}
		#endregion

		#region ここからDosageUseCase関連

		/// <summary>
		/// お薬の種類のモデルを取得します。
		/// </summary>
		public IDosageModel GetDosageModel(DosageType dosageType) {
			return this.DosageUseCase.GetDosageModel(dosageType);
		}
		#endregion

		/// <summary>
		/// 生成した処方箋を取得します。
		/// </summary>
		public DosageType DosageType => this.SelectCorrectPrescriptionUseCase.DosageType;

		/// <summary>
		/// 生成した処方箋を取得します。
		/// </summary>
		public DosageFormType DosageFormType => this.SelectCorrectPrescriptionUseCase.DosageFormType;
		
		/// <summary>
		/// シーンスタートしたら呼ばれるメソッドです。
		/// </summary>
		public void StartScene() {
			this.PlayMusic(MusicName.bgm2, true, true);
			// Subscriptions are made before the record scene is loaded, so events raised once it
			// starts are not missed.
			this.StartObservingSelectPrescriptionUseCaseObservers();
			this.StartObservingDescribeDosageUseCase();
			this.LoadDosageRecordScene();
		}

		/// <summary>
		/// SelectPrescriptionUseCaseの監視処理を開始します。
		/// </summary>
		private void StartObservingSelectPrescriptionUseCaseObservers() {
			this.SelectCorrectPrescriptionUseCase.OnStartDosageFormSelectionObservable()
					.Subscribe((_) => {
						this.OnStartDosageFormSelection();
					});

			this.SelectCorrectPrescriptionUseCase.OnStartDosageSelectionObservable()
					.Subscribe((_) => {
						this.OnStartDosageSelection();
					});
		}
		
		/// <summary>
		/// DescribeDosageUseCaseの監視処理を開始します。
		/// </summary>
		private void StartObservingDescribeDosageUseCase() {
			this.DescribeDosageUseCase.OnFinishDescribingObservable()
					.Subscribe((_) => {
						this.OnFinishDescribing();
					});
		}

		/// <summary>
		/// お薬記録シーンを再生します。
		/// </summary>
		private void LoadDosageRecordScene() {
			var dosageRecordSceneName = SceneName.Dosage_Record.GetFullQualifiedSceneName();
			// The unload handler is attached before LoadScene so the unload is not missed. Take(1)
			// ends it after the first unload, so form selection starts only once. The record scene
			// unloads itself when its ShowRecordBook timeline stops.
			this.RoutingUseCase
				.OnUnloadSceneAsObservable(dosageRecordSceneName)
				.Take(1)
				.Subscribe((_) => {
					this.SelectCorrectPrescriptionUseCase.StartSelectingDosageFormType();
				});
			// Additive loading keeps this scene and its presenter alive while the record scene
			// plays alongside it.
			this.RoutingUseCase.LoadScene(dosageRecordSceneName, LoadSceneMode.Additive);
		}

		/// <summary>
		/// お薬の形が選択できるようになると発火します。
		/// </summary>
		private void OnStartDosageFormSelection() {
			// The show event is logged with the label "dosage_form" before the intro timeline
			// plays.
			FirebaseAnalytics.Instance.LogEventShow(AnalyticsSceneName, "dosage_form");
			this.PlayMedicenePreTimeline();
		}

		/// <summary>
		/// お薬の最適化処理が終わった直後のTimelineを再生します。
		/// </summary>
		private void PlayMedicenePreTimeline() {
			var medicenePreTimeline = this.GetPlayableDirector(Dosage.Medicene_Pre);
			// Selection is prepared only when the Medicene_Pre director stops, and the handler is
			// attached before Play so that stop is caught.
			medicenePreTimeline.OnBehaviourStopAsObservable()
					.Subscribe((_) => {
						this.SelectCorrectPrescriptionUseCase.PrepareSelectingDosageFormType();
					});
			medicenePreTimeline.Play();
		}

		/// <summary>
		/// お薬の形が選択者が選択したときにコールされます。
		/// </summary>
		public void SelectDosageFormType(DosageFormType dosageFormType) {
			this.SelectCorrectPrescriptionUseCase.SelectDosageFormType(dosageFormType);
		}

		/// <summary>
		/// お薬の形の選択が完了したときにコールされます。
		/// </summary>
		public void FinishSelectingDosageFormType() {
			// Tells the use case the form step is over, then plays the Dosage_Pre director,
			// whatever the local's name says. Its stop handler is attached in
			// PlayDosagePreTimeline, which runs on the use case's start-dosage-selection event.
			this.SelectCorrectPrescriptionUseCase.FinishSelectingDosageFormType();
			var medicenePreTimeline = this.GetPlayableDirector(Dosage.Dosage_Pre);
			medicenePreTimeline.Play();
		}

		/// <summary>
		/// お薬の分量が選択できるようになると発火します。
		/// </summary>
		private void OnStartDosageSelection() {
			FirebaseAnalytics.Instance.LogEventShow(AnalyticsSceneName, "dosage");
			this.PlayDosagePreTimeline();
		}

		/// <summary>
		/// お薬の最適化処理が終わった直後のTimelineを再生します。
		/// </summary>
		private void PlayDosagePreTimeline() {
			var dosagePreTimeline = this.GetPlayableDirector(Dosage.Dosage_Pre);
			// Dosage selection is prepared only when Dosage_Pre stops, and the handler is attached
			// before Play.
			dosagePreTimeline.OnBehaviourStopAsObservable()
					.Subscribe((_) => {
						this.SelectCorrectPrescriptionUseCase.PrepareSelectingDosageType();
					});
			dosagePreTimeline.Play();
		}

		/// <summary>
		/// お薬の分量が選択者が選択したときにコールされます。
		/// </summary>
		public void SelectDosageType(DosageType dosageType) {
			this.SelectCorrectPrescriptionUseCase.SelectDosageType(dosageType);
		}

		/// <summary>
		/// お薬の分量の選択が完了したときにコールされます。
		/// </summary>
		public void FinishSelectingDosageType() {
			// The dosage step is closed before narration starts. The narration's finish event,
			// subscribed in StartScene, leads to the Hide timeline and the scene exit.
			this.SelectCorrectPrescriptionUseCase.FinishSelectingDosageType();
			this.DescribeDosageUseCase.StartDescribing();
		}

		/// <summary>
		/// イベント：お薬説明の音声が準備できた報告が来た時
		/// </summary>
		public IObservable<AudioClip> OnPrepareDescribingObservable()
			=> this.DescribeDosageUseCase.OnPrepareDescribingObservable();

		/// <summary>
		/// イベント：話者による発話が開始された
		/// </summary>
		public IObservable<Unit> OnStartDescribingObservable()
			=> this.DescribeDosageUseCase.OnStartDescribingObservable();

		/// <summary>
		/// イベント：話者が説明を終了した時
		/// </summary>
		private void OnFinishDescribing() {
			this.PlayHideTimeline();
		}

		/// <summary>
		/// お薬の特徴がハケるタイムラインを再生します。
		/// </summary>
		private void PlayHideTimeline() {
			var hideTimeline = this.GetPlayableDirector(Dosage.Hide);
			// The handler is attached before Play. This stop event is the only path here to the
			// Finish scene.
			hideTimeline.OnBehaviourStopAsObservable()
					.Subscribe((_) => {
						this.OnPlayHideTimelineFinish();
					});
			hideTimeline.Play();
		}

		/// <summary>
		/// お薬の特徴を剥くタイムラインの再生が終了した時
		/// </summary>
		private void OnPlayHideTimelineFinish() {
			// The result is logged as a literal true, so this path never reports failure.
			FirebaseAnalytics.Instance.LogEventResult(AnalyticsSceneName, true);
			TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
		}

		/// <summary>
		/// タブレットのモデルを取得します。
		/// </summary>
		public ITabletModel GetTabletModel(int index) {
			// The index is passed through unchecked, so range rules belong to
			// TabletPrescriptionUseCase.
			return TabletPrescriptionUseCase.GetTabletModel(index);
		}

		/// <summary>
		/// 性別のタイプを取得します。
		/// </summary>
		public GenderType GetGenderType(PersonType personType) {
			return PersonUseCase.GetGenderType(personType);
		}

		/// <summary>
		/// 人物の表情モデルを取得します。
		/// </summary>
		public IPersonModel GetPersonModel(PersonType personType, FaceType faceType) {
			return PersonUseCase.GetPersonModel(personType, faceType);
		}

		#region ここから、初期化に関わるメソッド
		private void Initialize() { }
		public class Factory : DefaultPresenterFactory<DosagePresenter> {
		protected override void Initialize(DosagePresenter instance) {
			// base.Initialize runs first, then every use case is created, and instance.Initialize
			// runs last. StartScene dereferences these properties, so it must not run before this
			// method finishes.
			base.Initialize(instance);
			instance.TimelineUseCase = new TimelineUseCase<Dosage, DosageEntity>.Factory().Create();
			instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
			instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
			instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
			instance.PersonUseCase = new PersonUseCase.Factory().Create();
			instance.TabletPrescriptionUseCase = new TabletPrescriptionUseCase.Factory().Create();
			instance.ShowDosageRecordUseCase = new ShowDosageRecordUseCase.Factory().Create();
			instance.SelectCorrectPrescriptionUseCase = new SelectCorrectPrescriptionUseCase.Factory().Create();
			instance.DescribeDosageUseCase = new DescribeDosageUseCase.Factory().Create();
			instance.DosageUseCase = new DosageUseCase.Factory().Create();
			instance.DosageFormUseCase = new DosageFormUseCase.Factory().Create();
			instance.Initialize();
		}}
		#endregion
	}
}
