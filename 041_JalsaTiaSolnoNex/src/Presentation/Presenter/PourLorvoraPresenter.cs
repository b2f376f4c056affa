/*
 * Presenter for the pouring scene. The nested Factory creates every use case, assigns it to this
 * presenter and then calls Initialize, which wires timer stars into evaluation and toggles the
 * event activator on filling and timeline events. RunInitialProcess chains timelines and the
 * additive tutorial scene before GameStart starts the timer. Input callbacks from the view are
 * forwarded to FillingUseCase and ProgressStateUseCase, and most of the remaining members reshape
 * those use cases' streams into filtered Unit observables. The StartedGame flag is shared state
 * that decides whether toggle events may pause and resume the timer.
 */
using System;
using System.Linq;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.PunctualBand.Domain.UseCase;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.UseCase;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using UniRx;
using UnityEngine;
using UniRx.Triggers;
using UnityModule;
using UnityEngine.EventSystems;


namespace JalsaTia.SolnoNex.Presentation.Presenter
{
    /// <summary>
    /// The four public use case properties have private setters and are assigned only by the nested
    /// Factory. The other use cases are held in private properties.
    /// </summary>
    public class PourLorvoraPresenter
        : ITimelinePresenter<TimelineName.PourLorvora, TimelineEntity.PourLorvora>
        , IMusicPresenter<MusicName>
        , IPunctualBandPresenter
        , IDialogControllablePresenter
    {
        /// <summary>
        /// Called only by the Factory after every use case property is assigned. It dereferences
        /// FillingUseCase, TimerUseCase and EvaluationUseCase, so calling it earlier would throw a
        /// NullReferenceException.
        /// </summary>
        private void Initialize()
        {
            // Tells the filling use case which scene it serves. This is done before any of the
            // subscriptions below are made.
            FillingUseCase.SetCurrentSceneName(SceneName.PourLorvora);
            // Every star change from the timer is recorded for this scene. The thresholds come
            // from the regulation map that InitializeEvaluation hands to the timer.
            TimerUseCase.OnChangeStarAsObservable().Subscribe(x=>EvaluationUseCase.SetStar(SceneName.PourLorvora,x));
            // Filling correctly deactivates the event activator. The subscription below activates
            // it again once the ToggleContent timeline stops.
            OnStopFillingCorrectlyAsObservable().Subscribe(_=>Singleton<EventActivator>.Instance.Deactivate());

            // Activation is restored only when the ToggleContent director's behaviour stops, not
            // when it starts.
            this.GetPlayableDirector(TimelineName.PourLorvora.ToggleContent)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                });


        }
        public ITimelineUseCase<TimelineName.PourLorvora, TimelineEntity.PourLorvora> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        private OrderUseCase OrderUseCase { get; set; }
        private LorvoraUseCase LorvoraUseCase { get; set; }
        private FamilyUseCase FamilyUseCase { get; set; }
        private ProgressStateUseCase ProgressStateUseCase { get; set; }
        private FillingUseCase FillingUseCase { get; set; }
        private TimerUseCase TimerUseCase { get; set; }
        private EvaluationUseCase EvaluationUseCase { get; set; }
        private IPlayModeUseCase PlayModeUseCase { get; set; }
        private IGenericUseCase<LorvoraFlakeFillingImageEntityList> LorvoraFlakeFillingImageUseCase { get; set; }
        private TransitionUseCase TransitionUseCase { get; set; }
        public IPunctualBandUseCase PunctualBandUseCase { get; private set; }
        /// <summary>
        /// Stays false until GameStart runs. OnToggleStart and OnToggleFinish check it, so toggling
        /// before the game starts leaves the timer untouched.
        /// </summary>
        private bool StartedGame { get; set; }
        /// <summary>
        /// Reached once through the Take(1) subscription in RunInitialProcess. It activates events,
        /// starts the timer and then raises StartedGame.
        /// </summary>
        public void GameStart()
        {
            Singleton<EventActivator>.Instance.Activate();
            TimerUseCase.Start();
            StartedGame = true;
        }
        public void PauseTimer()
        {
            TimerUseCase.Pause();
        }
        /// <summary>
        /// Pauses the timer before loading the result scene additively, so the clock does not run
        /// on behind the result screen. LoadedAdditiveScene reports this scene as loaded.
        /// </summary>
        public void GameOver()
        {
            PauseTimer();
            RoutingUseCase.LoadScene(SceneName.PourLorvora_Result.GetFullQualifiedSceneName(), UnityEngine.SceneManagement.LoadSceneMode.Additive);
        }
        /// <summary>
        /// Loaded additively over this scene. Its unload is what starts the next timeline, through
        /// the subscriptions made in RunInitialProcess.
        /// </summary>
        public void Tutorial()
        {
            RoutingUseCase.LoadScene(SceneName.PourLorvora_Tutorial.GetFullQualifiedSceneName(), UnityEngine.SceneManagement.LoadSceneMode.Additive);

        }
        /// <summary>
        /// The start hook is limited to its first emission, so GameStart runs at most once.
        /// Practice mode opens the tutorial at once and plays Practice after it unloads. Each
        /// unload subscription is bound by AddTo to the director it plays.
        /// </summary>
        public void RunInitialProcess()
        {
            this.OnEndStartAsObservable().Take(1).Subscribe(_ => GameStart());
            if (PlayModeUseCase.IsPracticeMode())
            {
                this.OnUnloadTutorialAsObservable().Subscribe(_ => this.GetPlayableDirector(TimelineName.PourLorvora.Practice).Play())
                    .AddTo(this.GetPlayableDirector(TimelineName.PourLorvora.Practice));
                Tutorial();
            }
            else
            {
                // In normal play the tutorial opens only after the GrabLorvoraPost timeline stops,
                // and its unload then plays ShowContent. The chain begins with OpenLorvoraPre.
                this.GetPlayableDirector(TimelineName.PourLorvora.GrabLorvoraPost)
                    .OnBehaviourStopAsObservable()
                    .Subscribe(_ => Tutorial());

                this.OnUnloadTutorialAsObservable().Subscribe(_ => this.GetPlayableDirector(TimelineName.PourLorvora.ShowContent).Play())
                    .AddTo(this.GetPlayableDirector(TimelineName.PourLorvora.ShowContent));
                this.GetPlayableDirector(TimelineName.PourLorvora.OpenLorvoraPre).Play();
            }
        }
        /// <summary>
        /// Looks up the current person type for this scene on every call and maps it to an order.
        /// GetCurrentPersonModel and GetCurrentLorvoraModel both build on this result.
        /// </summary>
        public OrderModel GetCurrentOrderModel()
        {
            return OrderUseCase.GetOrderModel(ProgressStateUseCase.GetCurrentPersonType(SceneName.PourLorvora));
        }
        public PersonType GetCurrentPersonType()
        {
            return ProgressStateUseCase.GetCurrentPersonType(SceneName.PourLorvora);
        }
        /// <summary>
        /// Uses the PersonType stored on the order, not GetCurrentPersonType, although both start
        /// from the same progress state.
        /// </summary>
        public IPersonModel GetCurrentPersonModel()
        {
            return FamilyUseCase.GetPersonModel(GetCurrentOrderModel().PersonType);
        }
        public ILorvoraModel GetCurrentLorvoraModel()
        {
            return LorvoraUseCase.GetLorvoraModel(GetCurrentOrderModel().LorvoraType);
        }
        public IObservable<Unit> OnChangePersonAsObservable()
        {
            return ProgressStateUseCase.OnChangePersonAsObservable(SceneName.PourLorvora).AsUnitObservable();
        }
        /// <summary>
        /// Passes through only those package state changes that equal Open. OnLorvoraPackageGrabAll
        /// filters the same stream for GrabAll.
        /// </summary>
        public IObservable<Unit> OnLorvoraPackageOpen()
        {
            return ProgressStateUseCase.OnChangeLorvoraPackageState().Where(x => x == LorvoraPackageStatus.Open).AsUnitObservable();
        }
        public IObservable<Unit> OnLorvoraPackageGrabAll()
        {
            return ProgressStateUseCase.OnChangeLorvoraPackageState().Where(x => x == LorvoraPackageStatus.GrabAll).AsUnitObservable();
        }
        public IObservable<Unit> OnReadyToStartAsObservable()
        {
            // Waits on a different timeline per mode, GrabLorvoraPostForPractice in practice and
            // GrabLorvoraPost otherwise, matching the sequence RunInitialProcess starts.
            var playableDirector = this
                .GetPlayableDirector(PlayModeUseCase.IsPracticeMode() ? TimelineName.PourLorvora.GrabLorvoraPostForPractice : TimelineName.PourLorvora.GrabLorvoraPost);
            return playableDirector.OnBehaviourStopAsObservable().AsUnitObservable();
        }
        public float GetMaximumFillingDuration()
        {
            return FillingUseCase.GetMaximumFillingDuration();
        }
        /// <summary>
        /// Each click advances the package state by one step. The results come back through
        /// OnLorvoraPackageOpen and OnLorvoraPackageGrabAll.
        /// </summary>
        public void OnClickPointer()
        {
            ProgressStateUseCase.ProceedLorvoraPackageState();
        }
        /// <summary>
        /// BeginTilt and EndTilt bracket the Tilt calls made while dragging. Only Tilt receives the
        /// pointer data.
        /// </summary>
        public void OnBeginDragLorvora(PointerEventData pointerEventData)
        {
            FillingUseCase.BeginTilt();
        }
        public void OnEndDragLorvora(PointerEventData pointerEventData)
        {
            FillingUseCase.EndTilt();
        }
        public void OnDragLorvora(PointerEventData pointerEventData)
        {
            FillingUseCase.Tilt(pointerEventData);
        }
        /// <summary>
        /// Moves to the next person for this scene first, then calls Rewind on the filling use
        /// case.
        /// </summary>
        public void Proceed()
        {
            ProgressStateUseCase.ProceedPersonType(SceneName.PourLorvora);
            FillingUseCase.Rewind();
        }
        /// <summary>
        /// OnToggleStart pauses the timer and OnToggleFinish resumes it. Both do nothing unless
        /// GameStart has already run.
        /// </summary>
        public void OnToggleStart()
        {
            if (StartedGame)
            {
                this.TimerUseCase.Pause();
            }
        }
        public void OnToggleFinish()
        {
            if (StartedGame)
            {
                this.TimerUseCase.Resume();
            }
        }
        /// <summary>
        /// A reset is reported only when the fill amount changes to Empty. Every other fill amount
        /// is filtered out.
        /// </summary>
        public IObservable<Unit> OnResetAsObservable()
        {
            return FillingUseCase.OnChangeFillAmountAsObservable().Where(x => x == FillAmount.Empty).AsUnitObservable();
        }
        public IObservable<Unit> OnOverflowAsObservable()
        {
            return FillingUseCase.OnOverflowAsObservable();
        }
        public IObservable<Unit> OnStopFillingCorrectlyAsObservable()
        {
            return FillingUseCase.OnStopFillingCorrectlyAsObservable();
        }
        public IObservable<FillAmount> OnChangeFillAmountAsObservable()
        {
            return FillingUseCase.OnChangeFillAmountAsObservable();
        }
        public IObservable<float> OnChangeFillingDurationAsObservable()
        {
            return FillingUseCase.OnChangeFillingDurationAsObservable();
        }
        public IObservable<float> OnChangeTiltRatioAsObservable()
        {
            return FillingUseCase.OnChangeTiltRatioAsObservable();
        }
        /// <summary>
        /// Splits the boolean emission stream. True values go to OnParticleEmitStart and false
        /// values go to OnParticleEmitStop.
        /// </summary>
        public IObservable<Unit> OnParticleEmitStart()
        {
            return FillingUseCase.OnChangeParticleEmissionAsObservable().Where(x => x).AsUnitObservable();
        }

        public IObservable<Unit> OnParticleEmitStop()
        {
            return FillingUseCase.OnChangeParticleEmissionAsObservable().Where(x => !x).AsUnitObservable();
        }
        /// <summary>
        /// Entering the aiming area sets the status to Filled. Entering the overflow area below
        /// sets it to Overflow.
        /// </summary>
        public void OnTriggerEnter2DIntoAimingArea()
        {
            FillingUseCase.SetFillingStatus(FillingStatus.Filled);
        }

        public void OnTriggerEnter2DIntoOverflowArea()
        {
            FillingUseCase.SetFillingStatus(FillingStatus.Overflow);
        }
        /// <summary>
        /// The regulation must be loaded before the map is read from EvaluationUseCase and handed
        /// to TimerUseCase. Reversing the two calls would hand over the map before loading.
        /// </summary>
        public void InitializeEvaluation()
        {
            EvaluationUseCase.LoadEvaluationRegulation(SceneName.PourLorvora);
            TimerUseCase.SetRegulationMap(EvaluationUseCase.GetRegulationMap());
        }
        /// <summary>
        /// Two-level lookup: it first finds the flake type, then the fill amount. Enumerable.First
        /// throws InvalidOperationException if either key is missing.
        /// </summary>
        public Sprite GetFlakeSprite(FlakeType flakeType, FillAmount fillAmount)
        {
            return LorvoraFlakeFillingImageUseCase.GetEntity().List.First(x => x.Key == flakeType).Value.List.First(x => x.Key == fillAmount).Value;
        }
        public AudioClip GetGuidanceVoice()
        {
            return ProgressStateUseCase.GetGuidanceAudioClip(SceneName.PourLorvora);
        }
        public IObservable<int> OnSecondProgressAsObservable()
        {
            return TimerUseCase.OnSecondProgressAsObservable();
        }
        public IObservable<StarType> OnChangeStarAsObservable()
        {
            return TimerUseCase.OnChangeStarAsObservable();
        }
        /// <summary>
        /// Matches the tutorial by its fully qualified scene name. Both branches of
        /// RunInitialProcess subscribe to this.
        /// </summary>
        public IObservable<Unit> OnUnloadTutorialAsObservable()
        {
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.PourLorvora_Tutorial.GetFullQualifiedSceneName()).AsUnitObservable();
        }
        public void TransitionToMenuScene()
        {
            this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }
        /// <summary>
        /// Unlike the tutorial and result scenes, the dialog scene is matched by a plain literal
        /// name rather than through GetFullQualifiedSceneName.
        /// </summary>
        public IObservable<Unit> OnUnloadCommonDialogSceneAsObservable()
        {
            return RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
        }
        public int GetSeconds()
        {
            return TimerUseCase.GetSeconds();
        }
        /// <summary>
        /// Returns true if any one of the tutorial, result or "Common_FinishAdvertise" scenes is
        /// loaded. The checks stop at the first scene found.
        /// </summary>
        public bool LoadedAdditiveScene()
        {
            return
                RoutingUseCase.HasLoaded(SceneName.PourLorvora_Tutorial.GetFullQualifiedSceneName()) ||
                RoutingUseCase.HasLoaded(SceneName.PourLorvora_Result.GetFullQualifiedSceneName()) ||
                RoutingUseCase.HasLoaded("Common_FinishAdvertise");
        }
        public bool IsPracticeMode()
        {
            return PlayModeUseCase.IsPracticeMode();
        }


        /// <summary>
        /// Creates each use case through its own Factory and assigns it. It calls the presenter's
        /// private Initialize last, because that method uses the properties set here.
        /// </summary>
        public class Factory : DefaultPresenterFactory<PourLorvoraPresenter>
        {
            protected override void Initialize(PourLorvoraPresenter instance)
            {
                // The base factory's initialization runs before any use case is assigned.
                base.Initialize(instance);
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.PourLorvora, TimelineEntity.PourLorvora>.Factory().Create();
                instance.OrderUseCase = new OrderUseCase.Factory().Create();
                instance.LorvoraUseCase = new LorvoraUseCase.Factory().Create();
                instance.FamilyUseCase = new FamilyUseCase.Factory().Create();
                instance.ProgressStateUseCase = new ProgressStateUseCase.Factory().Create();
                instance.FillingUseCase = new FillingUseCase.Factory().Create();
                instance.TimerUseCase = new TimerUseCase.Factory().Create();
                instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
                instance.PlayModeUseCase = new PlayModeUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.LorvoraFlakeFillingImageUseCase = new GenericUseCase<LorvoraFlakeFillingImageEntityList>.Factory().Create();
                instance.PunctualBandUseCase = new PunctualBandUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.Initialize();
            }
        }
    }
}
