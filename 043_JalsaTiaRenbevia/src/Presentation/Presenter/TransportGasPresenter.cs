/*
 * Runs the gas-tank transport minigame from the presentation side. The nested factory creates
 * every use case the presenter needs and then calls Initialize. Initialize loads the star
 * regulation for the stage and ties stopwatch time to star awards. Gameplay calls and streams are
 * passed straight to the transport use case. Tutorial, GameStart, EndGame, MoveToMenu and the
 * transition methods drive additive scene loading, the EventActivator, the stopwatch, result
 * recording and analytics. The code sets this order: Initialize deactivates the EventActivator,
 * GameStart reactivates it and starts the stopwatch, and EndGame stops the stopwatch and records
 * the final time.
 */
namespace JalsaTia.Renbevia.Presentation.Presenter
{
    using Domain.UseCase;
    using Common.Transition.Domain.UseCase;
    using Domain.Model;
    using System;
    using System.Collections.Generic;
    using Application.Enumerates;
    using CAFU.Core.Utility;
    using CAFU.Core.Presentation.Presenter;
    using CAFU.Music.Presentation.Presenter;
    using CAFU.Music.Domain.UseCase;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityModule;
    using UniRx;
    using JalsaTia.Common.Avatar.Domain.Usecase;
    using JalsaTia.Common.Avatar.Presentation.Presenter;
    using JalsaTia.Common.FirebaseAnalytics.Utility;
    using JalsaTia.Common.PunctualBand.Domain.UseCase;
    using JalsaTia.Common.PunctualBand.Presentation.Presenter;
    using JalsaTia.Renbevia.Utility;
    using CAFU.Routing.Domain.UseCase;
    using CAFU.Timeline.Domain.UseCase;
    using CAFU.Timeline.Presentation.Presenter;
    using static Data.Entity.TimelineEntity;
    using UnityEngine.SceneManagement;
    using Common.Dialog.Presentation.Presenter;

    public class TransportGasPresenter :
        ITimelinePresenter<TimelineName.TransportGas, TransportGas>,
        IPunctualBandPresenter,
        IMashButtonStopWatchPresenter,
        IMusicPresenter<MusicName>,
        IPauseButtonPresenter,
        IAvatarPartsPresenter,
        IEvaluationPresenter,
        IAnalyticsPresenter,
        IMarkerGasOnePresenter,
        IDialogControllablePresenter
    {
        public class Factory : DefaultPresenterFactory<TransportGasPresenter>
        {
            protected override void Initialize(TransportGasPresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.TransportGas, TransportGas>.Factory().Create();

                instance.TransportGasUseCase = new TransportGasUseCase.Factory().Create();
                instance.PunctualBandUseCase = new PunctualBandUseCase.Factory().Create();
                instance.MashButtonStopWacthUseCase = new MashButtonStopWacthUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
                instance.AvatarPartsUseCase = new AvatarPartsUseCase.Factory().Create();

                // Called last because Initialize reads EvaluationUseCase right away; running it
                // before the assignments above would dereference a null use case.
                instance.Initialize();
            }
        }

        public IAvatarPartsUseCase AvatarPartsUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.TransportGas, TransportGas> TimelineUseCase { get; private set; }
        public IPunctualBandUseCase PunctualBandUseCase { get; private set; }
        ITransportGasUseCase TransportGasUseCase { get; set; }
        public IMashButtonStopWacthUseCase MashButtonStopWacthUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        ITransitionUseCase TransitionUseCase { get; set; }
        public IEvaluationUseCase EvaluationUseCase { get; set; }

        public string AnalyticsSceneName => "transport_gas";

        /// <summary>
        /// Maps a whole-second time, taken from the rounded stopwatch value cast to int, to the
        /// star type awarded at that time; the subscription in Initialize checks for a null map
        /// before using it.
        /// </summary>
        Dictionary<int, StarType> EvaluationMap { get; set; }

        /// <summary>
        /// Pausing is allowed only while the tutorial scene is not loaded; this check, Tutorial and
        /// the tutorial load and unload streams all use the same full scene name.
        /// </summary>
        public bool IsCanUseButtonPause => !RoutingUseCase.HasLoaded(SceneName.TransportGas_Tutorial.GetFullQualifiedSceneName());

        void Initialize()
        {
            EvaluationUseCase.LoadEvaluationRegulation(SceneName.TransportGas);
            // The map is read once here. The subscription below looks up each emitted rounded time
            // cast to int: with an entry for 30, the star stored under 30 is set when the rounded
            // time equals 30, and times with no entry are ignored.
            EvaluationMap = EvaluationUseCase.GetRegulationMap();

            // 制限時間以内なら星表示
            this.OnRoundedTimeChangedAsObservable()
                .Where(x => EvaluationMap != null && EvaluationMap.ContainsKey((int)x))
                .Subscribe(x => EvaluationUseCase.SetStar(SceneName.TransportGas, EvaluationMap[(int)x]));


            // Stays deactivated until GameStart calls Activate, so whatever EventActivator gates
            // is off while the tutorial or intro plays.
            Singleton<EventActivator>.Instance.Deactivate();
        }

        public void Tutorial()
        {
            // An additive load keeps the game scene loaded underneath the tutorial, which is why
            // IsCanUseButtonPause can check for it.
            RoutingUseCase.LoadScene(SceneName.TransportGas_Tutorial.GetFullQualifiedSceneName(),
                                     LoadSceneMode.Additive);
        }
        public void GameStart()
        {
            // Avatar parts are loaded before events are reactivated and the stopwatch starts.
            this.LoadAvatarParts();
            Singleton<EventActivator>.Instance.Activate();
            this.StartStopWatch();
        }
        public void EndGame()
        {
            this.StopStopWatch();
            // Read after stopping, so this is the final elapsed time. It goes to evaluation as the
            // stage result and to analytics as the score; the (int) cast drops any fractional
            // part, so 45.8 would be logged as 45.
            var time = this.GetTime();
            // そのステージラストにかかった時間
            EvaluationUseCase.SetTimeResult(SceneName.TransportGas, time);

            // Firebase Analyticsの処理
            FirebaseAnalytics<Renbevia.Utility.FirebaseAnalytics>.Instance.LogEventScore(AnalyticsSceneName, (long)(int) time); 
        }
        /// <summary>
        /// The presenter keeps no gameplay state of its own; this member and the ones down to
        /// DroppedGasTank forward unchanged to TransportGasUseCase.
        /// </summary>
        public void IncreaseHouseCorrect() { TransportGasUseCase.IncreaseCountHouseCorrect(); }
        public int CountHouseCorrect() { return TransportGasUseCase.CountHouseCorrect(); }
        public List<IHouseModel> GetRamdomizedHouseModelListTop() { return TransportGasUseCase.GetRandomizedHouseModelListTop(); }
        public List<IHouseModel> GetRamdomizedHouseModelListBottom() { return TransportGasUseCase.GetRandomizedHouseModelListBottom(); }
        public IObservable<Unit> OnDragCorrectGasTankAsObservable(IHouseModel houseModel) { return TransportGasUseCase.OnDragCorrectGasTankAsObservable(houseModel); }

        /// <summary>
        /// Despite its name, this returns the use case's OnDragSetCorrectHouseAsObservable stream.
        /// </summary>
        public IObservable<Unit> OnAllHouseCorrectAsObservable() { return TransportGasUseCase.OnDragSetCorrectHouseAsObservable(); }
        public IObservable<int> CountHouseCorrectAsObservable() { return TransportGasUseCase.CountHouseCorrectAsObservable(); }
        public bool IsCorrect(GasTankType gasTankType, IHouseModel houseModel)
        {
            return TransportGasUseCase.IsCorrect(gasTankType, houseModel);
        }

        public void DroppedGasTank(IHouseModel houseModel)
        {
           TransportGasUseCase.DroppedGasTank(houseModel);
        }

        public IObservable<Unit> OnLoadTutorialAsObsevable()
        {
            // AsUnitObservable drops the routing payload, so subscribers learn only that the
            // tutorial scene finished loading; the unload stream below works the same way.
            return RoutingUseCase.OnLoadSceneAsObservable(SceneName.TransportGas_Tutorial.GetFullQualifiedSceneName()).AsUnitObservable();
        }

        public IObservable<Unit> OnUnloadTutorialAsObsevable()
        {
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.TransportGas_Tutorial.GetFullQualifiedSceneName()).AsUnitObservable();
        }

        public void TransitionToResultScene()
        {
            TransitionUseCase.Transition(SceneName.TransportGas_Result.GetFullQualifiedSceneName());
        }

        public void PauseGame()
        {
            this.Pause();
        }

        public void ResumeGame()
        {
            this.Resume();
        }

        public void MoveToMenu()
        {
            // Unlike EndGame, this stops the stopwatch without recording a time result or logging
            // a score before returning to the title scene.
            this.StopStopWatch();
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public IObservable<Unit> OnGasCorrectAsObservable()
        {
            // Emits on each value from the correct-house count stream and drops the count itself.
            return this.CountHouseCorrectAsObservable().AsUnitObservable();
        }

        public IObservable<Unit> OnCorrectHalfHousePerSetAsobservable()
        {
            return TransportGasUseCase.OnCorrectHalfHousePerSetAsobservable();
        }
    }
}
