/*
 * Drives the malt catch result scene. On start it keeps the given count timeline, calls SetScore,
 * and plays one of three result timelines chosen by the combined score. When that timeline's
 * playable behaviour stops, it logs the score to analytics and moves to the Eat scene. The nested
 * Factory assigns every use case and loads the saved soybean screening, malt catch and total high
 * score points, so TotalScore depends on an instance built through that factory.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Norterel.Application;
using static JalsaTia.Norterel.Data.Entity.TimelineEntity;
using JalsaTia.Norterel.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace JalsaTia.Norterel.Presentation.Presenter.MaltCatch
{
    public class ResultMaltCatchPresenter : IButtonTransitionPresenter, INewRecordPresenter, IMusicPresenter<MusicName>, IAnalyticsPresenter, ITimelinePresenter<TimelineName.ResultMaltCatch, ResultMaltCatch>, IPointPresenter
    {
        /// <summary>
        /// This subject is public and settable so other code can push new-record flags.
        /// OnChangeNewRecord exposes the current subject as an observable only.
        /// </summary>
        public Subject<bool> NewRecordSubject { get; set; } = new Subject<bool>();

        public IObservable<bool> OnChangeNewRecord => NewRecordSubject;

        /// <summary>
        /// StartScene sets this and PlayTimeline reads it. When it is null, the control track
        /// binding is skipped.
        /// </summary>
        private GameObject CountTimeline;

        public void StartScene(GameObject countTimeline)
        {
            // This is stored first because PlayTimeline, called below, reads it to bind the
            // control track.
            CountTimeline = countTimeline;

            this.SetScore();

            // NextScene is the callback that runs when the chosen timeline's behaviour stops.
            PlayTimeline(ShowTimelineName(), NextScene);
        }

        private void NextScene()
        {
            // This logs the same combined score that chose the timeline, then leaves for the Eat
            // scene.
            FirebaseAnalytics.Instance.LogEventScore(AnalyticsSceneName, TotalScore());

            TransitionUseCase.Transition(SceneName.Eat.GetFullQualifiedSceneName());
        }

        #region IButtonTransitionPresenter
        public TransitionUseCase TransitionUseCase { get; private set; }
        #endregion

        #region ITimelinePresenter
        public ITimelineUseCase<TimelineName.ResultMaltCatch, ResultMaltCatch> TimelineUseCase { get; private set; }
        #endregion

        #region IMusicPresenter
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        #endregion

        #region IPointPresenter
        /// <summary>
        /// The Factory binds each point use case to its own save key. The soybean screening and
        /// malt catch ones feed TotalScore and the two observables below.
        /// </summary>
        private IPointUseCase SoybeanScreeningPointUseCase { get; set; }
        private IPointUseCase MaltCatchPointUseCase { get; set; }
        public IPointUseCase TotalHighScoreUseCase { get; set; }
        public IPointUseCase PointUseCase { get; private set; }

        public IObservable<int> OnChangeSoybeanScreeningPointAsObservable => SoybeanScreeningPointUseCase.PointAsObservable;

        public IObservable<int> OnChangeMaltCatchPointAsObservable => MaltCatchPointUseCase.PointAsObservable;
        #endregion

        private void PlayTimeline(TimelineName.ResultMaltCatch timeline, Action action = null)
        {
            var playableDirector = this.GetPlayableDirector(timeline);

            // Without a count timeline the asset plays as authored. With one, its control clip is
            // pointed at that object.
            if (CountTimeline != null)
            {
                // First throws if no output track is named exactly Control Track, and the next
                // line throws if no clip has the display name ControlPlayableAsset, so the
                // timeline asset must contain both.
                var controlTrack = ((TimelineAsset)playableDirector.playableAsset).GetOutputTracks().First(c => c.name.Equals("Control Track"));
                var controlPlayableAsset = (ControlPlayableAsset)controlTrack.GetClips().First(c => c.displayName == "ControlPlayableAsset").asset;
                // This binds the exposed reference name of the clip's source object to
                // CountTimeline on this director, so the control clip drives the object passed in.
                playableDirector.SetReferenceValue(controlPlayableAsset.sourceGameObject.exposedName, CountTimeline);
            }

            // The subscription is made before restarting so the stop of this run reaches the
            // callback. With no action, the filter drops every stop event.
            playableDirector.OnBehaviourStopAsObservable().Where(_ => action != null).Subscribe(_ => {
                action();
            });
            // Stopping first makes Play start again from the director's initial time, even if it
            // was already playing.
            playableDirector.Stop();
            playableDirector.Play();
        }

        public class Factory : DefaultPresenterFactory<ResultMaltCatchPresenter>
        {
            protected override void Initialize(ResultMaltCatchPresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.ResultMaltCatch, ResultMaltCatch>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();

                // The soybean screening and malt catch results are loaded from saved data so that
                // TotalScore can combine them.
                instance.SoybeanScreeningPointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "SoybeanScreeningResult");
                instance.SoybeanScreeningPointUseCase.Load();

                instance.MaltCatchPointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "MaltResult");
                instance.MaltCatchPointUseCase.Load();

                instance.TotalHighScoreUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "MaltCatchTotalHighScore");
                instance.TotalHighScoreUseCase.Load();

                // MaltCatchTotal is not loaded directly here. LoadPoint runs only after all four
                // point use cases are assigned.
                instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "MaltCatchTotal");

                instance.LoadPoint();
            }
        }

        public int TotalScore()
        {
            // The 1f factors make the product run in floating point, and the cast truncates. For
            // example, points 7 and 3 with a ratio of 0.5 give 10.5, which becomes 10.
            return (int)(SoybeanScreeningPointUseCase.Point * 1f * MaltCatchPointUseCase.Point * 1f * Constants.TotalPointRaito);
        }

        private TimelineName.ResultMaltCatch ShowTimelineName()
        {
            // Show1 is the fallback below the middle threshold. The high check runs first, so a
            // score that meets both thresholds gets Show3. A score equal to
            // TotalScoreThreshold_Middle but below the high threshold gets Show2.
            var timeline = TimelineName.ResultMaltCatch.Show1;
            
            if (TotalScore() >= Constants.MaltCatch.TotalScoreThreshold_High)
            {
                timeline = TimelineName.ResultMaltCatch.Show3;
            }
            else if (TotalScore() >= Constants.MaltCatch.TotalScoreThreshold_Middle)
            {
                timeline = TimelineName.ResultMaltCatch.Show2;
            }

            return timeline;
        }

        /// <summary>
        /// This is the scene name passed to analytics when the score is logged.
        /// </summary>
        public string AnalyticsSceneName => "result_malt_catch";
    }
}
