/*
 * Presenter for the score scene. When its Factory builds it, it records the selected word as
 * played. Grade maps the round's score to a percent band, plays the matching timeline and logs the
 * evaluation. When that timeline stops, the music volume is restored and MoveNextScene picks the
 * next scene: the finish advertise scene once the play count is over 100, otherwise RewardSeal.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using static JalsaTia.Brinenex.Data.Entity.TimelineEntity;
using JalsaTia.Brinenex.Domain.Enumerates;
using TimelineName = JalsaTia.Brinenex.Domain.Enumerates.TimelineName;
using JalsaTia.Brinenex.Domain.UseCase;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
    public class GameScorePresenter
        :       IMusicPresenter<MusicName>,
                ITimelinePresenter<TimelineName.GameScore, GameScore>,
                IFinishAdvertiseLoadablePresenter,
                JalsaTia.Common.ParentalGate.Presentation.Presenter.IParentalGateControllablePresenter
    {
        public IRoutingUseCase RoutingUseCase { get; set; }

        public IFinishAdvertiseUseCase AdvertiseUseCase { get; set; }

        private PlayCountUseCase PlayCountUseCase { get; set; }
        private ScoreUseCase ScoreUseCase { get; set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        private IWordUseCase WordUseCase { get; set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set;}

        public ITimelineUseCase<TimelineName.GameScore, GameScore> TimelineUseCase { get; private set;}

        private IPlayedWordUseCase PlayedWordUseCase { get; set; }

        public void Grade()
        {
            // Worked bands: a score of 0 gives 0, 1 to 19 gives 40, 20 to 39 gives 60, 40 to 46
            // gives 80, and 47 or more gives 100. For example, a score of 25 plays ShowScore60 and
            // logs 60.
            int score = this.ScoreUseCase.GetScore();

            int percent = 0;
            // A negative score matches no branch, so no timeline plays, percent stays 0, and
            // MoveNextScene is never reached.
            if (score == 0)
            {
                PlayTimeline(TimelineName.GameScore.ShowScore0);
            }
            else if (1 <= score && score <= 19)
            {
                percent = 40;
                PlayTimeline(TimelineName.GameScore.ShowScore40);
            }
            else if (20 <= score && score <= 39)
            {
                percent = 60;
                PlayTimeline(TimelineName.GameScore.ShowScore60);
            }
            else if (40 <= score && score <= 46)
            {
                percent = 80;
                PlayTimeline(TimelineName.GameScore.ShowScore80);
            }
            else if (47 <= score)
            {
                percent = 100;
                PlayTimeline(TimelineName.GameScore.ShowScore100);
            }

            // This runs as soon as PlayTimeline returns, meaning right after the timeline starts,
            // not when it stops.
            Utility.FirebaseAnalytics.Instance.LogEventEvaluation(
                "game_score",
                this.GetSelectedPackType(),
                this.GetSelectedWordType(),
                percent
            );
        }

        public PackType GetSelectedPackType()
        {
            return this.WordUseCase.GetSelectedPackType();
        }

        public WordType GetSelectedWordType()
        {
            return this.WordUseCase.GetSelectedWordModel().Type;
        }

        public void OnClickButtonBanner()
        {
            this.OnClickBanner();
        }

        public void OnClickButtonReplay()
        {
            // Replay returns to the Menu scene, while End goes to the Title scene.
            this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        public void OnClickButtonEnd()
        {
            this.TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        private void PlayTimeline(TimelineName.GameScore timelineName)
        {
            // Passes 0.1f to SetVolume while the score timeline plays, and 1f once it stops.
            this.SetVolume(0.1f);
            this.GetPlayableDirector(timelineName).Play();
            this.GetPlayableDirector(timelineName)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                    {
                        this.SetVolume(1f);
                        this.MoveNextScene();
                    });
        }

        private void Initialize()
        {
            // Adds the selected word type's enum name to the played words. This runs once, from
            // the Factory.
            this.PlayedWordUseCase.Add(this.GetSelectedWordType().ToString());
        }

        private void MoveNextScene()
        {
            // The comparison is strict: a count of 100 still goes to RewardSeal, while 101 loads
            // the finish advertise scene. The count is raised by
            // GameClassroomPresenter.FinishGame.
            if (this.PlayCountUseCase.GetPlayCountModel().PlayCount.Value > 100)
            {
                this.LoadFinishAdvertiseScene();
            }
            else
            {
                TransitionUseCase.Transition(SceneName.RewardSeal.GetFullQualifiedSceneName());
            }
        }

        public class Factory : DefaultPresenterFactory<GameScorePresenter>
        {

            protected override void Initialize(GameScorePresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.GameScore, GameScore>.Factory().Create();
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.RoutingUseCase = new CAFU.Routing.Domain.UseCase.RoutingUseCase.Factory().Create();
                instance.ScoreUseCase = new ScoreUseCase.Factory().Create();
                instance.WordUseCase = new WordUseCase.Factory().Create();
                instance.PlayedWordUseCase = new PlayedWordUseCase.Factory().Create();
                instance.PlayCountUseCase = new PlayCountUseCase.Factory().Create();

                // Initialize must run after WordUseCase and PlayedWordUseCase are assigned,
                // because it reads the one and writes to the other.
                instance.Initialize();
            }
        }
    }
}
