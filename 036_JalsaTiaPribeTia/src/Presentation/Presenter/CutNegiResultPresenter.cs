/*
 * Shows the result of a negi round. ResultStart compares the score saved by the game scene with
 * the stored high score. It publishes an evaluation and a high-score flag, and it saves the new
 * best when the old one is beaten. Views subscribe to filtered streams, so only a nonzero
 * evaluation and a true flag reach them. PushFinishResult relays a finish signal to current
 * listeners, and the two button handlers leave for the menu or the title scene. The factory
 * creates the reactive fields, which ResultStart and the stream getters rely on.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using CAFU.Core.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using UniRx;
using UnityEngine;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;

namespace JalsaTia.PribeTia.Presentation.Presenter
{
    public class CutNegiResultPresenter : IMusicPresenter<MusicName>, IFinishAdvertiseLoadablePresenter,IParentalGateControllablePresenter
    {
        /// <summary>
        /// Starts at 0, which OnEvaluationAsObservable filters out. Subscribers therefore see
        /// nothing until ResultStart sets a nonzero value.
        /// </summary>
        private ReactiveProperty<int> OnEvaluation;
        private ReactiveProperty<bool> OnIsHighScore;
        
        public ScoreUserCase ScoreUserCase { get; private set; }
        private EvaluationUseCase EvaluationUseCase { get; set; }

        /// <summary>
        /// Only this class can set it and it never does, so it always reads 0.5.
        /// </summary>
        public float StarAppearTime { get; private set; } = 0.5f;
        /// <summary>
        /// A plain Subject, so a subscriber attached after PushFinishResult misses that signal.
        /// </summary>
        private Subject<Unit> OnFinishResult { get; set; }

        private TransitionUseCase TransitionUseCase {get;set;}

        public IMusicUseCase<MusicName> MusicUseCase
        {
            get;
            set;
        }

        public IRoutingUseCase RoutingUseCase { get; private set; }
        public JalsaTia.Common.Advertise.Domain.UseCase.IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }

        public PointUseCase PointUseCase { get; private set; }

        public string AnalyticsSceneName { get { return "negi_result"; } }
        public string AnalyticsFinishSceneName { get { return "finish"; } }
        
        /// <summary>
        /// Empty; the factory does all of the setup.
        /// </summary>
        private void Initialize()
        {
        }

        public void ResultStart()
        {
            PointUseCase.Load();
            // Point is read only after Load, so the comparison uses whatever Load brought in for
            // the save path and key that the factory passed.
            int highScore = PointUseCase.Point;
            
            int evaluation = this.ScoreUserCase.GetNegiScore();
            
            // SetValueAndForceNotify emits even when the value is unchanged, so a second call to
            // ResultStart publishes the same result again.
            OnEvaluation.SetValueAndForceNotify(EvaluationUseCase.GetEvaluation(evaluation));
            // The comparison is strict. With a best of 30, a score of 30 gives false and nothing
            // is saved, while 31 gives true and 31 becomes the new best.
            OnIsHighScore.SetValueAndForceNotify(evaluation > highScore);
            if (OnIsHighScore.Value)
            {
                PointUseCase.Point = evaluation;
                PointUseCase.Save();
            }
        }
        
        public void OnButtonReplayClick()
        {
            // Replay returns to the menu scene rather than going straight into the game.
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }
        
        public void OnButtonFinishClick()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public System.IObservable<int> OnEvaluationAsObservable()
        {
            // Filters out every evaluation of 0, including one returned by GetEvaluation, not only
            // the initial value.
            return this.OnEvaluation.Where(x => x != 0).AsObservable();
        }

        public System.IObservable<bool> OnIsHighScoreAsObservable()
        {
            // Emits only true, so a round that misses the high score produces no event on this
            // stream.
            return this.OnIsHighScore.Where(x => x == true).AsObservable();
        }

        public void PushFinishResult()
        {
            this.OnFinishResult.OnNext(Unit.Default);
        }
        
        public System.IObservable<Unit> OnFinishResultAsObservable()
        {
            return this.OnFinishResult.AsObservable();
        }

        public EvaluationUseCase.SoundData GetSoundData(int evaluation)
        {
            return this.EvaluationUseCase.GetSoundData(evaluation);
        }
        
        public class Factory : DefaultPresenterFactory<CutNegiResultPresenter>
        {
            protected override void Initialize(CutNegiResultPresenter instance)
            {
                base.Initialize(instance);
                instance.ScoreUserCase = new ScoreUserCase.Factory().Create();
                instance.EvaluationUseCase = new EvaluationUseCase.Factory().Create();
                
                // Both properties start with values the stream filters drop, so nothing is
                // published until ResultStart runs.
                instance.OnEvaluation = new ReactiveProperty<int>(0);
                instance.OnIsHighScore = new ReactiveProperty<bool>(false);
                instance.OnFinishResult = new Subject<Unit>();

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.AdvertiseUseCase = new JalsaTia.Common.Advertise.Domain.UseCase.FinishAdvertiseUseCase.Factory().Create();
                // The save path and the high-score key decide which stored value counts as the
                // negi best.
                instance.PointUseCase = new CAFU.Point.Domain.UseCase.PointUseCase.Factory().Create(Constants.KEY_VALUE_SAVE_PATH, Constants.KEY_VALUE_NEGI_HIGH_SCORE);
                instance.Initialize();
            }
        }
    }
}
