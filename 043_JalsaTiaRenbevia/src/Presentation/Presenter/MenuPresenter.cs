/*
 * Presenter for the menu scene. The mining-gas and challenge button handlers only push a Unit into
 * private subjects. Subscribers to the matching AsObservable streams then decide when to call the
 * transition methods, which go to the Map scene, the TransportGas_Challenge scene, or back to
 * Title. The subjects exist from construction, so subscribing before the Factory runs works, but
 * the transition methods need TransitionUseCase to be set.
 */
using System;
using UniRx;
using JalsaTia.Renbevia.Application.Enumerates;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using JalsaTia.Renbevia.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
    public class MenuPresenter
        : IScorePresenter
        , IAnalyticsPresenter
        , IButtonBackPresenter
    {
        public IScoreUseCase ScoreUseCase { get; private set; }

        /// <summary>
        /// AsObservable hides the subject's OnNext from callers, so only the click handlers can
        /// push events.
        /// </summary>
        private Subject<Unit> ClickButtonMiningGasSubject { get; set; } = new Subject<Unit>();
        private Subject<Unit> ClickButtonChallengeSubject { get; set; } = new Subject<Unit>();

        private ITransitionUseCase TransitionUseCase { get; set; }

        public string AnalyticsSceneName
        {
            get
            {
                return "menu";
            }
        }

        public bool ButtonBackEnabled { get; set; } = true;

        public void OnClickButtonMiningGas() {
            ClickButtonMiningGasSubject.OnNext(Unit.Default);
        }

        public void OnClickButtonChallenge() {
            ClickButtonChallengeSubject.OnNext(Unit.Default);
        }

        /// <summary>
        /// Mining gas starts from the Map scene, not from the drill scene.
        /// </summary>
        public void TransitionToMiningGas()
        {
            TransitionUseCase.Transition(SceneName.Map.GetFullQualifiedSceneName());
        }

        public void TransitionToTransportGasChallenge()
        {
            TransitionUseCase.Transition(SceneName.TransportGas_Challenge.GetFullQualifiedSceneName());
        }

        public void OnTapButtonBack()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public IObservable<Unit> OnClickButtonMiningGasAsObservable() {
            return this.ClickButtonMiningGasSubject.AsObservable();
        }

        public IObservable<Unit> OnClickButtonChallengeAsObservable() {
            return this.ClickButtonChallengeSubject.AsObservable();
        }

        public class Factory : DefaultPresenterFactory<MenuPresenter>
        {
            /// <summary>
            /// Only the score and transition use cases are created here.
            /// </summary>
            protected override void Initialize(MenuPresenter instance)
            {
                base.Initialize(instance);

                instance.ScoreUseCase = new ScoreUseCase.Factory().Create();
                instance.TransitionUseCase = new JalsaTia.Common.Transition.Domain.UseCase.TransitionUseCase.Factory().Create();
            }
        }
    }
}
