/*
 * Drives the screen that explains the malt catch game. StartScene plays the Show timeline of the
 * ExplainMaltCatch set, and the Factory supplies the transition, timeline and music use cases that
 * the presenter exposes. PlayTimeline looks up the PlayableDirector for a timeline name,
 * optionally runs a callback when its behaviour stops, and restarts playback. StartScene passes no
 * callback, so nothing runs when Show ends.
 */
using CAFU.Core.Utility;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.ViewModel;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using JalsaTia.Common.ButtonTransition.Presentation.View;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Application;
using CAFU.Flow.Presentation.Presenter;
using CAFU.Flow.Domain.UseCase;
using CAFU.Point.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using UniRx;
using JalsaTia.Norterel.Data.Entity;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;

namespace JalsaTia.Norterel.Presentation.Presenter.MaltCatch
{
    public class ExplainMaltCatchPresenter : IButtonTransitionPresenter, IMusicPresenter<MusicName>, IAnalyticsPresenter, ITimelinePresenter<TimelineName.ExplainMaltCatch, TimelineEntity.ExplainMaltCatch>
    {

        /// <summary>
        /// TransitionUseCase用意
        /// </summary>
        public TransitionUseCase TransitionUseCase { get; private set; }
        /// <summary>
        /// MusicUseCase用意
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        /// The property is typed to this screen's timeline name and entity pair, matching the
        /// ITimelinePresenter interface the class declares, so GetPlayableDirector resolves
        /// ExplainMaltCatch names.
        /// </summary>
        public ITimelineUseCase<TimelineName.ExplainMaltCatch, TimelineEntity.ExplainMaltCatch> TimelineUseCase
        {
            get;
            private set;
        }
        public void StartScene()
        {
            PlayTimeline(TimelineName.ExplainMaltCatch.Show);
        }

        private void PlayTimeline(TimelineName.ExplainMaltCatch timeline, System.Action action = null)
        {
            var director = this.GetPlayableDirector(timeline);
            // The subscription is made before Play so the stop event of this run is not missed,
            // and the Where drops events when no action was given. Each call adds another
            // subscription to the director.
            director.OnBehaviourStopAsObservable()
                .Where(_ => action != null)
                .Subscribe(_ =>
                {
                    action();
                });
            // Stop before Play restarts the timeline from its beginning even if it is already
            // playing.
            director.Stop();
            director.Play();
        }

        public string AnalyticsSceneName => "explain_malt_catch";

        public class Factory : DefaultPresenterFactory<ExplainMaltCatchPresenter>
        {
            protected override void Initialize(ExplainMaltCatchPresenter instance)
            {
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.ExplainMaltCatch, TimelineEntity.ExplainMaltCatch>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
            }
        }
    }
}
