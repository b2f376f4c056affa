/*
 * Runs the base-make scene as a chain of timelines driven by status changes. StartScene plays
 * music, subscribes to status changes and to the ShowSkin timeline's stop event, then plays
 * ShowSkin after a half-second delay. When ShowSkin stops, the status is advanced, and each
 * handled status plays its own timeline; some of these, when they stop, start the next timeline or
 * re-enable input. Drag, lotion-gauge and status observables pass straight through to their use
 * cases. FinishScene plays ClearMoist, whose stop moves to the Make scene, while the back button
 * goes to the Friend scene; every dependency is set by the nested Factory, which must run before
 * StartScene.
 */
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Belterel.Presentation.Presenter {
    /// <summary>
    /// Implements several presenter interfaces at once, so one instance serves music, timeline,
    /// avatar, back-button and analytics views of the same scene.
    /// </summary>
    public class BaseMakePresenter :
        CAFU.Music.Presentation.Presenter.IMusicPresenter<JalsaTia.Belterel.Application.Enumerate.MusicName>,
        CAFU.Timeline.Presentation.Presenter.ITimelinePresenter<JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake, JalsaTia.Belterel.Data.Entity.TimelineEntity.BaseMake>,
        JalsaTia.Belterel.Presentation.Presenter.Component.IAvatarBaseMakePresenter,
        JalsaTia.Belterel.Presentation.Presenter.Component.IBackButtonPresenter,
        CAFU.Core.Presentation.Presenter.IPresenter,
        JalsaTia.Belterel.Presentation.Presenter.Component.IAvatarPresenter,
        JalsaTia.Belterel.Presentation.Presenter.Component.IFirebaseAnalyticsPresenter {
        /// <summary>
        /// Music and timeline use cases are publicly readable but assigned only by the nested
        /// Factory.
        /// </summary>
        public CAFU.Music.Domain.UseCase.IMusicUseCase<JalsaTia.Belterel.Application.Enumerate.MusicName> MusicUseCase {
            get;
            private set;
        }
        public CAFU.Timeline.Domain.UseCase.ITimelineUseCase<JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake, JalsaTia.Belterel.Data.Entity.TimelineEntity.BaseMake> TimelineUseCase {
            get;
            private set;
        }
        public JalsaTia.Belterel.Domain.UseCase.IAvatarUseCase AvatarUseCase {
            get;
            private set;
        }
        public JalsaTia.Belterel.Domain.UseCase.IDragApplyBaseMakeUseCase DragApplyBaseMakeUseCase {
            get;
            private set;
        }
        /// <summary>
        /// Fixed scene label handed to the analytics presenter interface, independent of the
        /// transition scene names used below.
        /// </summary>
        public string AnalyticsSceneName {
            get {
                return "base_make";
            }
        }
        /// <summary>
        /// The remaining use cases are private and are also assigned by the Factory before
        /// Initialize runs.
        /// </summary>
        JalsaTia.Common.Transition.Domain.UseCase.TransitionUseCase TransitionUseCase {
            get;
            set;
        }
        JalsaTia.Belterel.Domain.UseCase.IAvatarTypeUseCase AvatarTypeUseCase {
            get;
            set;
        }
        JalsaTia.Belterel.Domain.UseCase.IBaseMakeUseCase BaseMakeUseCase {
            get;
            set;
        }
        JalsaTia.Belterel.Domain.UseCase.ILotionUseCase LotionUseCase {
            get;
            set;
        }
        /// <summary>
        /// Created per presenter by the Factory; StopVoiceOfBBCream pushes into it and
        /// OnStopedVoiceOfBBCreamAsObservable exposes it to listeners.
        /// </summary>
        UniRx.ISubject<global::UniRx.Unit> OnStopVoiceOfBbCreamSubject {
            get;
            set;
        }
        public BaseMakePresenter() { }
        /// <summary>
        /// Order matters: both subscriptions are made before ShowSkin is played, so the
        /// status-change handler and the ShowSkin stop handler are in place when the delayed
        /// playback begins.
        /// </summary>
        public void StartScene() {
            this.PlayMusic(JalsaTia.Belterel.Application.Enumerate.MusicName.Make, true, true);
            StartObservingOnChangedBaseMakeStatusType();
            StartObservingFinishedShowSkinTimeline();
            StartShowSkinTimeline();
        }
        /// <summary>
        /// Drag events are forwarded unchanged; the matching observables below re-expose the same
        /// use case's streams.
        /// </summary>
        public void OnBeginDrag() {
            DragApplyBaseMakeUseCase.OnBeginDrag();
        }
        /// <summary>
        /// The optional flag defaults to false and is passed through as is.
        /// </summary>
        public void OnEndDrag(bool initializeInsideEyes = false) {
            DragApplyBaseMakeUseCase.OnEndDrag(initializeInsideEyes);
        }
        /// <summary>
        /// Adds to the lotion apply gauge; OnChangedApplyGaugeAsObservable and
        /// OnFilledApplyGaugeAsObservable report the results from the same use case.
        /// </summary>
        public void IncreaseApplyLotion(float amount) {
            LotionUseCase.IncreaseApplyGauge(amount);
        }
        /// <summary>
        /// The stop subscription is made right after Play, and a new one is added on every call.
        /// </summary>
        public void StartMoistIncorrectTimeline() {
            this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.MoistIncorrect).Play();
            StartObseringFinishedMoistIncorrectTimeline();
        }
        public void NextBaseMakeStatusType() {
            BaseMakeUseCase.NextBaseMakeStatusType();
        }
        public void StopVoiceOfBBCream() {
            OnStopVoiceOfBbCreamSubject.OnNext(global::UniRx.Unit.Default);
        }
        /// <summary>
        /// Does not change scenes directly; the transition to Make happens only once the ClearMoist
        /// timeline reports that it has stopped.
        /// </summary>
        public void FinishScene() {
            this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.ClearMoist).Play();
            StartObservingFinishedClearMoistTimeline();
        }
        public void OnTapBackButton() {
            TransitionToBackScene();
        }
        public UnityEngine.Sprite GetApplyItemImageForBBCream() {
            return BaseMakeUseCase.GetApplyItemImageForBBCream();
        }
        public JalsaTia.Belterel.Application.Enumerate.BBCreamType GetAvatarBBCreamType() {
            return BaseMakeUseCase.GetBBCreamType();
        }
        public System.IObservable<global::UniRx.Unit> OnBeginDragAsObservable() {
            return DragApplyBaseMakeUseCase.OnBeginDragAsObservable();
        }
        public System.IObservable<global::UniRx.Unit> OnEndDragAsObservable() {
            return DragApplyBaseMakeUseCase.OnEndDragAsObservable();
        }
        public System.IObservable<global::UniRx.Unit> OnFilledApplyGaugeAsObservable() {
            return LotionUseCase.OnFilledApplyGaugeAsObservable();
        }
        public System.IObservable<JalsaTia.Belterel.Application.Enumerate.BaseMakeStatusType> OnChangeBaseMakeStatusTypeAsObservable() {
            return BaseMakeUseCase.OnChangeBaseMakeStatusTypeAsObservable();
        }
        public System.IObservable<float> OnChangedApplyGaugeAsObservable() {
            return LotionUseCase.OnChangedApplyGaugeAsObservable();
        }
        /// <summary>
        /// AsObservable lets listeners subscribe to the subject but not push values into it.
        /// </summary>
        public System.IObservable<global::UniRx.Unit> OnStopedVoiceOfBBCreamAsObservable() {
            return OnStopVoiceOfBbCreamSubject.AsObservable();
        }
        /// <summary>
        /// Maps each incoming status to the timeline it plays. Statuses without a case, such as any
        /// status not listed here, play nothing. For example, SelectBBCream plays ClearLotion and
        /// arms its stop handler, which then leads to ShowMoist.
        /// </summary>
        void StartObservingOnChangedBaseMakeStatusType() {
            OnChangeBaseMakeStatusTypeAsObservable().Subscribe(baseMakeStatusType => {
                switch (baseMakeStatusType) {
                    case JalsaTia.Belterel.Application.Enumerate.BaseMakeStatusType.ApplySkinLotion:
                        this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.SkinLotion).Play();
                        break;
                    case JalsaTia.Belterel.Application.Enumerate.BaseMakeStatusType.SelectMilkLotion:
                        this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.ShowMilk).Play();
                        break;
                    case JalsaTia.Belterel.Application.Enumerate.BaseMakeStatusType.ApplyMilkLotion:
                        this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.MilkLotion).Play();
                        break;
                    case JalsaTia.Belterel.Application.Enumerate.BaseMakeStatusType.SelectBBCream:
                        // Play is called before the stop subscription is made here, unlike the
                        // ShowMoist chain below, which subscribes first.
                        this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.ClearLotion).Play();
                        StartObservingFinishedClearLotionTimeline();
                        break;
                    case JalsaTia.Belterel.Application.Enumerate.BaseMakeStatusType.ApplyBBCream:
                        this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.MoistCorrect).Play();
                        StartObservingFinishedMoistCorrectTimeline();
                        break;
                }
            });
        }
        /// <summary>
        /// When ClearLotion stops, ShowMoist's stop handler is armed first and only then is
        /// ShowMoist played. This keeps the handler from missing the stop event.
        /// </summary>
        void StartObservingFinishedClearLotionTimeline() {
            this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.ClearLotion).OnBehaviourStopAsObservable().Subscribe(_ => {
                StartObservingFinishedShowMoistTimeline();
                this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.ShowMoist).Play();
            });
        }
        /// <summary>
        /// After ShowMoist this only re-activates the singleton EventActivator; it does not advance
        /// the status.
        /// </summary>
        void StartObservingFinishedShowMoistTimeline() {
            this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.ShowMoist).OnBehaviourStopAsObservable().Subscribe(_ => {
                UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();
            });
        }
        /// <summary>
        /// MoistCorrect flows straight into playing the Moist timeline when it stops.
        /// </summary>
        void StartObservingFinishedMoistCorrectTimeline() {
            this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.MoistCorrect).OnBehaviourStopAsObservable().Subscribe(_ => {
                this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.Moist).Play();
            });
        }
        /// <summary>
        /// Activates the singleton EventActivator and then asks BaseMakeUseCase to advance. Any
        /// status change that results reaches the switch in
        /// StartObservingOnChangedBaseMakeStatusType.
        /// </summary>
        void StartObservingFinishedShowSkinTimeline() {
            this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.ShowSkin).OnBehaviourStopAsObservable().Subscribe(_ => {
                UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();
                NextBaseMakeStatusType();
            });
        }
        /// <summary>
        /// One-shot timer that fires 0.5 seconds after StartScene and plays ShowSkin once.
        /// </summary>
        void StartShowSkinTimeline() {
            Observable.Timer(System.TimeSpan.FromSeconds(0.5)).Subscribe(_ => {
                this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.ShowSkin).Play();
            });
        }
        /// <summary>
        /// The end of the ClearMoist timeline is the only path from this presenter to the Make
        /// scene.
        /// </summary>
        void StartObservingFinishedClearMoistTimeline() {
            this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.ClearMoist).OnBehaviourStopAsObservable().Subscribe(_ => {
                TransitionToNextScene();
            });
        }
        /// <summary>
        /// Activates the EventActivator and then explicitly stops the MoistIncorrect director, so
        /// the timeline can be replayed by later calls to StartMoistIncorrectTimeline.
        /// </summary>
        void StartObseringFinishedMoistIncorrectTimeline() {
            this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.MoistIncorrect).OnBehaviourStopAsObservable().Subscribe(_ => {
                UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();
                this.GetPlayableDirector(JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake.MoistIncorrect).Stop();
            });
        }
        /// <summary>
        /// Builds the fully qualified name of the Friend scene and hands it to the transition use
        /// case.
        /// </summary>
        void TransitionToBackScene() {
            TransitionUseCase.Transition(JalsaTia.Belterel.Application.Enumerate.SceneNameExtension.GetFullQualifiedSceneName(JalsaTia.Belterel.Application.Enumerate.SceneName.Friend));
        }
        void TransitionToNextScene() {
            TransitionUseCase.Transition(JalsaTia.Belterel.Application.Enumerate.SceneNameExtension.GetFullQualifiedSceneName(JalsaTia.Belterel.Application.Enumerate.SceneName.Make));
        }
        /// <summary>
        /// Pushes the current avatar type into both the avatar and base-make use cases. It reads
        /// three Factory-set properties, so it can run only after those are assigned.
        /// </summary>
        void Initialize() {
            AvatarUseCase.SelectAvatarType(AvatarTypeUseCase.CurrentAvatarType);
            BaseMakeUseCase.SetAvatarType(AvatarTypeUseCase.CurrentAvatarType);
        }
        /// <summary>
        /// Builds the presenter after the default factory's own setup. Each use case comes from its
        /// own factory, and a fresh subject is created per presenter. Initialize is called last
        /// because it depends on the use cases assigned just before it.
        /// </summary>
        public class Factory : CAFU.Core.Presentation.Presenter.DefaultPresenterFactory<BaseMakePresenter> {
            protected override void Initialize(BaseMakePresenter instance) {
                base.Initialize(instance);
                instance.MusicUseCase = new CAFU.Music.Domain.UseCase.MusicUseCase<JalsaTia.Belterel.Application.Enumerate.MusicName>.Factory().Create();
                instance.TimelineUseCase = new CAFU.Timeline.Domain.UseCase.TimelineUseCase<JalsaTia.Belterel.Application.Enumerate.TimelineName.BaseMake, JalsaTia.Belterel.Data.Entity.TimelineEntity.BaseMake>.Factory().Create();
                instance.AvatarUseCase = new JalsaTia.Belterel.Domain.UseCase.AvatarUseCase.Factory().Create();
                instance.DragApplyBaseMakeUseCase = new JalsaTia.Belterel.Domain.UseCase.DragApplyBaseMakeUseCase.Factory().Create();
                instance.TransitionUseCase = new JalsaTia.Common.Transition.Domain.UseCase.TransitionUseCase.Factory().Create();
                instance.AvatarTypeUseCase = new JalsaTia.Belterel.Domain.UseCase.AvatarTypeUseCase.Factory().Create();
                instance.BaseMakeUseCase = new JalsaTia.Belterel.Domain.UseCase.BaseMakeUseCase.Factory().Create();
                instance.LotionUseCase = new JalsaTia.Belterel.Domain.UseCase.LotionUseCase.Factory().Create();
                instance.OnStopVoiceOfBbCreamSubject = new Subject<global::UniRx.Unit>();
                instance.Initialize();
            }
        }
    }
}
