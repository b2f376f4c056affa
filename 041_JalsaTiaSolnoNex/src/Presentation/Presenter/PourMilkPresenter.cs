/*
 * Runs the milk-pouring minigame: the nested factory builds the use cases, and the presenter
 * forwards view events and queries to them. Drag events tilt the pitcher through the filling use
 * case, and trigger entries into the aiming or overflow areas set the filling status. The filling
 * streams for fill amount, overflow, tilt ratio and particle emission are passed to the view, some
 * filtered into single-purpose signals. The timer's star changes are stored in the evaluation, and
 * the current order, person and lorvora all derive from the progress state for this scene.
 * EventActivator is turned off when filling stops correctly and on again when the ToggleContent
 * timeline stops, and the result and tutorial load as additive scenes.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Common.PunctualBand.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.UseCase;

using UniRx;
using UniRx.Triggers;
using UnityModule;

using UnityEngine;
using UnityEngine.EventSystems;
using TimelineName = JalsaTia.SolnoNex.Domain.Enumerates.TimelineName.PourMilk;
using TimelineEntity = JalsaTia.SolnoNex.Data.Entity.TimelineEntity.PourMilk;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
    public class PourMilkPresenter : ITimelinePresenter<TimelineName, TimelineEntity>
        , IMusicPresenter<MusicName>
        , IPunctualBandPresenter
        , IDialogControllablePresenter
    {
        public ITimelineUseCase<TimelineName, TimelineEntity> TimelineUseCase { get; private set; }
        OrderUseCase OrderUseCase { get; set; }
        LorvoraUseCase LorvoraUseCase { get; set; }
        FamilyUseCase FamilyUseCase { get; set; }
        ProgressStateUseCase ProgressStateUseCase { get; set; }
        FillingUseCase FillingUseCase { get; set; }
        TimerUseCase TimerUseCase { get; set; }
        EvaluationUseCase EvaluationUseCase { get; set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        IGenericUseCase<LorvoraFlakeFillingImageEntityList> LorvoraFlakeFillingImageUseCase { get; set; }
        TransitionUseCase TransitionUseCase { get; set; }
        public IPunctualBandUseCase PunctualBandUseCase { get; private set; }

        /// <summary>
        /// Creates every use case and only then calls Initialize, because the subscriptions made
        /// there use TimerUseCase, FillingUseCase, EvaluationUseCase and the timeline use case;
        /// calling it before the assignments would reach unset properties.
        /// </summary>
        public class Factory : DefaultPresenterFactory<PourMilkPresenter>
        {
            protected override void Initialize(PourMilkPresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName, TimelineEntity>.Factory().Create();
                instance.OrderUseCase = new OrderUseCase.Factory().Create();
                instance.LorvoraUseCase = new JalsaTia.SolnoNex.Domain.UseCase.LorvoraUseCase.Factory().Create();
                instance.FamilyUseCase = new FamilyUseCase.Factory().Create();
                instance.ProgressStateUseCase = new ProgressStateUseCase.Factory().Create();
                instance.FillingUseCase = new FillingUseCase.Factory().Create();
                instance.TimerUseCase = new TimerUseCase.Factory().Create();
                instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.LorvoraFlakeFillingImageUseCase = new GenericUseCase<LorvoraFlakeFillingImageEntityList>.Factory().Create();
                instance.PunctualBandUseCase = new PunctualBandUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

                instance.Initialize();
            }
        }

        /// <summary>
        /// Sets this scene on the filling use case and makes three subscriptions. Each star the
        /// timer emits is stored as this scene's evaluation, a correctly stopped pour deactivates
        /// EventActivator, and the stop of the ToggleContent timeline activates it again.
        /// </summary>
        void Initialize()
        {
            FillingUseCase.SetCurrentSceneName(SceneName.PourMilk);
            TimerUseCase.OnChangeStarAsObservable()
                .Subscribe(x => {
                    EvaluationUseCase.SetStar(SceneName.PourMilk, x);
                });
            OnStopFillingCorrectlyAsObservable()
                .Subscribe(_ => {
                    EventActivator.Instance.Deactivate();
                });
            this.GetPlayableDirector(TimelineName.ToggleContent)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => {
                    EventActivator.Instance.Activate();
                });
        }

        public float GetMaximumFillingDuration()
        {
            return FillingUseCase.GetMaximumFillingDuration();
        }

        /// <summary>
        /// Set by GameStart and never cleared here; the toggle handlers check it so that toggling
        /// before the game starts neither pauses nor resumes a timer that was not started.
        /// </summary>
        bool StartedGame { get; set; }
        public void GameStart()
        {
            EventActivator.Instance.Activate();
            TimerUseCase.Start();
            StartedGame = true;
        }

        public void PauseTimer()
        {
            TimerUseCase.Pause();
        }

        public void GameOver()
        {
            // The timer is paused first, and the result scene is then loaded additively, so it
            // sits on top of this scene instead of replacing it.
            PauseTimer();
            RoutingUseCase.LoadScene(SceneName.PourMilk_Result.GetFullQualifiedSceneName(), UnityEngine.SceneManagement.LoadSceneMode.Additive);
        }

        public void ShowTutorial()
        {
            RoutingUseCase.LoadScene(SceneName.PourMilk_Tutorial.GetFullQualifiedSceneName(), UnityEngine.SceneManagement.LoadSceneMode.Additive);
        }

        /// <summary>
        /// Looks up the order for whichever person the progress state marks as current in PourMilk.
        /// GetCurrentPersonModel and GetCurrentLorvoraModel both go through this order, so all
        /// three change together when Proceed advances the person.
        /// </summary>
        public OrderModel GetCurrentOrderModel()
        {
            return OrderUseCase.GetOrderModel(ProgressStateUseCase.GetCurrentPersonType(SceneName.PourMilk));
        }

        public PersonType GetCurrentPersonType()
        {
            return ProgressStateUseCase.GetCurrentPersonType(SceneName.PourMilk);
        }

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
            return ProgressStateUseCase.OnChangePersonAsObservable(SceneName.PourMilk).AsUnitObservable();
        }

        public void OnBeginDragMilk(PointerEventData pointerEventData)
        {
            FillingUseCase.BeginTilt();
        }

        public void OnEndDragMilk(PointerEventData pointerEventData)
        {
            FillingUseCase.EndTilt();
        }

        public void OnDragMilk(PointerEventData pointerEventData)
        {
            FillingUseCase.Tilt(pointerEventData);
        }

        /// <summary>
        /// Advances the progress state to the next person and rewinds the filling, so the next
        /// order starts from a fresh pour; the person advance is what OnChangePersonAsObservable
        /// reports.
        /// </summary>
        public void Proceed()
        {
            ProgressStateUseCase.ProceedPersonType(SceneName.PourMilk);
            FillingUseCase.Rewind();
        }

        /// <summary>
        /// Pauses the timer while the content toggle plays, paired with OnToggleFinish which
        /// resumes it; before GameStart both do nothing.
        /// </summary>
        public void OnToggleStart()
        {
            if (StartedGame)
            {
                TimerUseCase.Pause();
            }
        }

        public void OnToggleFinish()
        {
            if (StartedGame)
            {
                TimerUseCase.Resume();
            }
        }

        /// <summary>
        /// Passes on only the fill-amount changes equal to FillAmount.Empty, as a Unit signal;
        /// every other amount is filtered out.
        /// </summary>
        public IObservable<Unit> OnResetAsObservable()
        {
            return   FillingUseCase.OnChangeFillAmountAsObservable()
                    .Where(x => x == FillAmount.Empty)
                    .AsUnitObservable();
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
        /// Gives the emission state at the moment of the call, while the two streams below report
        /// later changes, split by value.
        /// </summary>
        public bool GetCurrentParticleEmissionState()
        {
            return FillingUseCase.GetCurrentParticleEmmitionState();
        }

        /// <summary>
        /// Splits the boolean emission stream: true becomes a start signal here and false a stop
        /// signal in OnParticleEmitStop.
        /// </summary>
        public IObservable<Unit> OnParticleEmitStart()
        {
            return FillingUseCase.OnChangeParticleEmissionAsObservable()
                    .Where(x => x)
                    .AsUnitObservable();
        }

        public IObservable<Unit> OnParticleEmitStop()
        {
            return FillingUseCase.OnChangeParticleEmissionAsObservable()
                    .Where(x => !x)
                    .AsUnitObservable();
        }
            
        /// <summary>
        /// Ready means the ShowContent_ShowUI timeline's behaviour has stopped.
        /// </summary>
        public IObservable<Unit> OnReadyToStartAsObservable()
        {
            return this.GetPlayableDirector(TimelineName.ShowContent_ShowUI)
                .OnBehaviourStopAsObservable()
                .AsUnitObservable();
        }

        /// <summary>
        /// The aiming area sets Filled and the overflow area below sets Overflow; if both fire, the
        /// status from the later call is the one set.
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
        /// Order matters: the regulation for PourMilk is loaded first, then the map it produces is
        /// handed to the timer, which uses it for its star changes.
        /// </summary>
        public void InitializeEvaluation()
        {
            EvaluationUseCase.LoadEvaluationRegulation(SceneName.PourMilk);
            TimerUseCase.SetRegulationMap(EvaluationUseCase.GetRegulationMap());
        }

        public void StartTimer()
        {
            TimerUseCase.Start();
        }
        
        /// <summary>
        /// Two-level lookup: the entry whose key is the flake type, then, inside its list, the
        /// entry whose key is the fill amount. First throws InvalidOperationException when either
        /// key is absent, and with duplicate keys the first match is used.
        /// </summary>
        public Sprite GetFlakeSprite(FlakeType flakeType, FillAmount fillAmount)
        {
            return LorvoraFlakeFillingImageUseCase.GetEntity().List.First(x => x.Key == flakeType).Value.List.First(x => x.Key == fillAmount).Value;
        }

        public AudioClip GetGuidanceVoice()
        {
            return ProgressStateUseCase.GetGuidanceAudioClip(SceneName.PourMilk);
        }

        public IObservable<int> OnSecondProgressAsObservable()
        {
            return TimerUseCase.OnSecondProgressAsObservable();
        }

        public IObservable<StarType> OnChangeStarAsObservable()
        {
            return TimerUseCase.OnChangeStarAsObservable();
        }

        public IObservable<Unit> OnUnloadTutorialAsObservable()
        {
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.PourMilk_Tutorial.GetFullQualifiedSceneName()).AsUnitObservable();
        }

        public void TransitionToMenuScene()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// The dialog scene is named by the literal "Common_Dialog" and not through SceneName, and
        /// its unload is reduced to a Unit signal.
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
        /// True while any of the tutorial, result or finish-advertise scenes is loaded; the checks
        /// stop at the first scene found loaded.
        /// </summary>
        public bool LoadedAdditiveScene()
        {
            return RoutingUseCase.HasLoaded(SceneName.PourMilk_Tutorial.GetFullQualifiedSceneName())
                || RoutingUseCase.HasLoaded(SceneName.PourMilk_Result.GetFullQualifiedSceneName())
                || RoutingUseCase.HasLoaded("Common_FinishAdvertise");
        }
    }
}
