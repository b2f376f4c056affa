/*
 * Runs the gas transport challenge, where gas tanks are dragged onto houses. The factory sets nine
 * use cases, then calls Initialize, and most members forward level, house and gas tank queries to
 * the challenge use case. Each correct house adds one point, and a subscription on score changes
 * sets the challenge's star when the score reaches a value in the evaluation regulation. Events
 * stay deactivated from Initialize until Start, which also starts the stopwatch. EndGame stops it
 * and stores the time. A tutorial scene can be loaded on top, and pausing is refused while it is
 * loaded.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Avatar.Domain.Usecase;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.PunctualBand.Domain.UseCase;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Domain.UseCase;
using JalsaTia.Renbevia.Utility;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityModule;
using UniRx;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
    public class TransportGasChallengePresenter :
        IPunctualBandPresenter,
        IMashButtonStopWatchPresenter,
        CAFU.Music.Presentation.Presenter.IMusicPresenter<MusicName>,
        IScorePresenter,
        IPauseButtonPresenter,
        IAvatarPartsPresenter,
        IAnalyticsPresenter,
        IMarkerGasOnePresenter,
        IDialogControllablePresenter
    {
        public class Factory : DefaultPresenterFactory<TransportGasChallengePresenter>
        {
            protected override void Initialize(TransportGasChallengePresenter instance)
            {
                base.Initialize(instance);

                instance.TransportGasChallengeUseCase = new TransportGasChallengeUseCase.Factory().Create();
                instance.PunctualBandUseCase = new PunctualBandUseCase.Factory().Create();
                instance.MashButtonStopWacthUseCase = new MashButtonStopWacthUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.ScoreUseCase = new ScoreUseCase.Factory().Create();
                instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
                instance.AvatarPartsUseCase = new AvatarPartsUseCase.Factory().Create();

                // Must run after every use case above is assigned, because Initialize calls the
                // evaluation use case and the score helpers.
                instance.Initialize();
            }
        }

        public IAvatarPartsUseCase AvatarPartsUseCase { get; private set; }
        public IPunctualBandUseCase PunctualBandUseCase { get; private set; }

        private ITransportGasChallengeUseCase TransportGasChallengeUseCase { get; set; }

        public IMashButtonStopWacthUseCase MashButtonStopWacthUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        ITransitionUseCase TransitionUseCase { get; set; }

        public IScoreUseCase ScoreUseCase { get; private set; }
        private IEvaluationUseCase EvaluationUseCase { get; set; }
        /// <summary>
        /// Maps exact score values to the star awarded on reaching them, filled from the evaluation
        /// regulation of the challenge scene.
        /// </summary>
        private Dictionary<int, StarType> EvaluationMap { get; set; }

        public string AnalyticsSceneName => "transport_gas_challenge";

        /// <summary>
        /// False while the tutorial scene is loaded, so the pause button cannot be used during the
        /// tutorial.
        /// </summary>
        public bool IsCanUseButtonPause
            => !RoutingUseCase.HasLoaded(SceneName.TransportGas_Tutorial.GetFullQualifiedSceneName());

        private void Initialize()
        {
            this.ResetScore();
            this.EvaluationUseCase.LoadEvaluationRegulation(SceneName.TransportGas_Challenge);
            this.EvaluationMap = this.EvaluationUseCase.GetRegulationMap();
            // Only scores that are keys in the map set a star. If the map holds an entry for 5,
            // the star for 5 is stored when the score becomes 5, while a score of 4 changes
            // nothing. The null check skips everything when no map was returned.
            this.OnChangeScoreAsObservable()
                .Where(x => this.EvaluationMap != null && this.EvaluationMap.ContainsKey(x))
                .Subscribe(x =>
                {
                    this.EvaluationUseCase.SetStar(SceneName.TransportGas_Challenge, this.EvaluationMap[x]);
                });

            // Event handling is switched off here and switched back on only in Start.
            Singleton<EventActivator>.Instance.Deactivate();
        }

        public void Start()
        {
            this.LoadAvatarParts();
            Singleton<EventActivator>.Instance.Activate();

            this.StartStopWatch();
        }

        public void EndGame()
        {
            // The stopwatch is stopped first, so GetTime below returns the final play time that is
            // stored as the time result.
            this.StopStopWatch();
            this.EvaluationUseCase.SetTimeResult(SceneName.TransportGas_Challenge, this.GetTime());
            // The score is cast to long for the analytics score event and tagged with this
            // presenter's analytics scene name.
            FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventScore(
                this.AnalyticsSceneName,
                (long)this.GetScore());
        }

        public void Tutorial()
            => this.RoutingUseCase.LoadScene(SceneName.TransportGas_Tutorial.GetFullQualifiedSceneName(), LoadSceneMode.Additive);

        /// <summary>
        /// Level progress is judged from the score passed in; the presenter keeps no level state of
        /// its own.
        /// </summary>
        public void CheckChangeLevel(int score)
            => this.TransportGasChallengeUseCase.CheckChangeLevel(score);

        public List<IHouseModel> GetRandomizedHouseModelListTop()
            => this.TransportGasChallengeUseCase.GetRandomizedHouseModelListTop();

        public List<IHouseModel> GetRandomizedHouseModelListBottom()
            => this.TransportGasChallengeUseCase.GetRandomizedHouseModelListBottom();

        public System.IObservable<ILevelTransportGasModel> OnChangeLevelAsObservable()
            => this.TransportGasChallengeUseCase.OnChangeLevelAsObservable();

        public System.IObservable<int> CountHouseCorrectAsObservable()
            => this.TransportGasChallengeUseCase.CountHouseCorrectAsObservable();

        public System.IObservable<Unit> OnDragCorrectGasTankAsObservable(IHouseModel houseModel)
            => this.TransportGasChallengeUseCase.OnDragCorrectGasTankAsObservable(houseModel);

        public System.IObservable<Unit> OnAllHouseCorrectAsObservable()
            => this.TransportGasChallengeUseCase.OnAllHouseCorrectAsObservable();

        public void IncreaseCountHouseCorrect()
        {
            // Each correct house is worth one point. Adding it can set a star through the score
            // subscription made in Initialize, before the use case's own count is raised.
            this.AddScore(1);
            this.TransportGasChallengeUseCase.IncreaseCountHouseCorrect();
        }

        public int CountHouseCorrect()
            => this.TransportGasChallengeUseCase.CountHouseCorrect();

        public void DroppedGasTank(IHouseModel houseModel)
            => this.TransportGasChallengeUseCase.DroppedGasTank(houseModel);

        public bool IsCorrect(GasTankType gasTankType, IHouseModel houseModel)
            => this.TransportGasChallengeUseCase.IsCorrect(gasTankType, houseModel);

        public bool IsDoneSet()
            => this.TransportGasChallengeUseCase.IsDoneSet();

        /// <summary>
        /// Emits when the tutorial scene, named by its fully qualified name, is unloaded, with the
        /// routing value reduced to Unit.
        /// </summary>
        public System.IObservable<Unit> OnUnloadTutorialAsObsevable()
            => this.RoutingUseCase
                .OnUnloadSceneAsObservable(
                    SceneName.TransportGas_Tutorial
                        .GetFullQualifiedSceneName())
                        .AsUnitObservable();

        public void TransitionToResultScene()
            => this.TransitionUseCase.Transition(SceneName.TransportGas_ChallengeResult.GetFullQualifiedSceneName());

        // Pause
        public void PauseGame()
        {
            this.Pause();
        }

        // Resume Game
        public void ResumeGame()
        {
            this.Resume();
        }

        // Move to Menu
        public void MoveToMenu()
        {
            // The stopwatch is stopped before leaving for the title scene, as in EndGame, but no
            // time result or score is recorded.
            this.StopStopWatch();
            this.TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        //
        // Tutorial
        //

        public System.IObservable<Unit> OnUnloadTutorialSceneAsObservable()
            => this.RoutingUseCase
                .OnUnloadSceneAsObservable(SceneName.TransportGas_Tutorial)
                    .AsUnitObservable();

        /// <summary>
        /// Turns each value from the correct-house count stream into Unit, so subscribers are told
        /// of a correct placement without receiving the count.
        /// </summary>
        public System.IObservable<Unit> OnGasCorrectAsObservable()
            => this.CountHouseCorrectAsObservable().AsUnitObservable();
    }
}
