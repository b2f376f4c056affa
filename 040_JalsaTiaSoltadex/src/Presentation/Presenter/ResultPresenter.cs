/*
 * Picks and plays one of three result timelines from the last played game's score, then moves to
 * the exam-complete scene when that timeline stops. Start reads which game was played from
 * PlayerPrefs, and GetScore reads that game's score. GetThreshold and GetComparator supply a list
 * of limits and the test to apply to each. The index of the first limit that passes becomes the
 * grade. The grade is logged as an evaluation from 1 to 3 and picks the timeline. Load also loads
 * the point that game 0 uses as its score.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using static JalsaTia.Soltadex.Data.Entity.TimelineEntity;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using UnityModule;
using static JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Soltadex.Util.FirebaseAnalytics>;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    public class ResultPresenter : 
        IButtonTransitionPresenter,
        IPointPresenter, 
        ITimelinePresenter<TimelineName.Result, Data.Entity.TimelineEntity.Result>,
        IAnalyticsPresenter
    {
        public TransitionUseCase TransitionUseCase { get; private set; }

        public IPointUseCase PointUseCase { get; private set; }

        public ITimelineUseCase<TimelineName.Result, Data.Entity.TimelineEntity.Result> TimelineUseCase { get; private set; }

        public string AnalyticsSceneName => "result";

        public void Load()
        {
            Instance.LogEventShow(AnalyticsSceneName);
            // Loads the point value that GetScore reads for game 0.
            this.LoadPoint();
        }

        public void Start()
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so with no saved value the scoring
            // for game 0 is used.
            var playedGame = PlayerPrefs.GetInt(Constants.PlayedGameSavePath);
            var playableDirector = GetPlayableDirectorByScore(playedGame);

            playableDirector.Play();

            // Take(1) makes the scene change happen once, on the first stop of the chosen
            // timeline.
            playableDirector.OnBehaviourStopAsObservable().Take(1).Subscribe(_ =>
            {
                FinishScene();
            });
        }

        private void FinishScene()
        {
            TransitionUseCase.Transition(SceneName.ExamComplete.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Game 0 scores by the point stored under the key passed in the Factory, and game 1 by a
        /// time saved in PlayerPrefs. Any other value leaves the score at 0.
        /// </summary>
        private int GetScore(int playedGame)
        {
            var score = 0;

            switch (playedGame)
            {
                case 0:
                    score = PointUseCase.Point;
                    break;
                case 1:
                    score = PlayerPrefs.GetInt(Constants.IntestineTimeSavePath);
                    break;
            }

            return score;
        }
        
        private List<int> GetThreshold(int playedGame)
        {
            // Only games 0 and 1 have a list. int.MaxValue passes the <= test for every score, and
            // int.MinValue passes the > test for every score above int.MinValue. The last entry
            // therefore catches scores the first two limits miss.
            var threshold = new List<List<int>>
            {
                new List<int> { 10, 30, int.MaxValue },
                new List<int> { 60, 25, int.MinValue }
            };

            return threshold[playedGame];
        }
        
        private Predicate<int> GetComparator(int playedGame, int score)
        {
            var comparator = new Predicate<int>(_ => false);

            switch (playedGame)
            {
                case 0:
                    // Game 0 takes the first limit the score does not exceed. Score 20: 20<=10
                    // fails and 20<=30 holds, so the index is 1 and the grade is 2. Score 5 gives
                    // index 0, and score 100 gives index 2.
                    comparator = t => score <= t;
                    break;
                case 1:
                    // Game 1 takes the first limit the score is above. Time 40: 40>60 fails and
                    // 40>25 holds, so the index is 1. Time 70 gives index 0, and time 10 gives
                    // index 2.
                    comparator = t => score > t;
                    break;
            }

            return comparator;
        }
        
        private PlayableDirector GetPlayableDirectorByScore(int playedGame)
        {
            var score = GetScore(playedGame);
            var threshold = GetThreshold(playedGame);
            var comparator = GetComparator(playedGame, score);
            
            // With the shown lists the index runs from 0 to 2. The same index is used as the list
            // position in GetPlayableDirectorByGrade.
            var grade = threshold.FindIndex(comparator);

            // The grade is logged one-based, so index 0 reports evaluation 1.
            Instance.LogEventEvaluation(AnalyticsSceneName, grade + 1);

            return GetPlayableDirectorByGrade(grade);
        }

        private PlayableDirector GetPlayableDirectorByGrade(int grade)
        {
            // List order matches the grade index: index 0 plays Result1, and index 2 plays
            // Result3.
            var timelines = new List<TimelineName.Result>
            {
                TimelineName.Result.Result1,
                TimelineName.Result.Result2,
                TimelineName.Result.Result3
            };

            var timeline = timelines[grade];

            return this.GetPlayableDirector(timeline);
        }

        public class Factory : DefaultPresenterFactory<ResultPresenter>
        {
            protected override void Initialize(ResultPresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                // The point use case reads the "BloodVesselPoint" entry from the key-value save
                // path; GetScore returns it for game 0.
                instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "BloodVesselPoint");
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Result, Data.Entity.TimelineEntity.Result>.Factory().Create();
            }
        }
    }
}
