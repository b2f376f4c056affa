/*
 * Presents the intestine tutorial, which IntestinePresenter loads as an additive scene. Load logs
 * a show event under "intestine_tutorial", Start plays the Show timeline and PlayTutorialHide
 * plays the Hide timeline, and neither waits for its timeline to end. The presenter also holds
 * routing and key-value use cases, the latter bound to the tutorial save path, plus a subject for
 * the end of the tutorial.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using JalsaTia.Soltadex.Data.Entity;
using JalsaTia.Soltadex.Util;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    public class IntestineTutorialPresenter :
        IButtonTransitionPresenter,
        ITimelinePresenter<TimelineName.IntestineTutorial, TimelineEntity.IntestineTutorial>,
        IAdditiveTutorialPresenter,
        IAnalyticsPresenter
    {
        public class Factory : DefaultPresenterFactory<IntestineTutorialPresenter>
        {
            protected override void Initialize(IntestineTutorialPresenter instance)
            {
                // Base initialization runs before the four use cases are assigned; the key-value
                // store uses the tutorial save path, kept apart from the general key-value path
                // that the intestine points and the avatar store use.
                base.Initialize(instance);
                instance.TransitionUseCase =
                    new TransitionUseCase.Factory().Create();

                instance.RoutingUseCase =
                    new RoutingUseCase.Factory().Create();

                instance.TimelineUseCase =
                    new TimelineUseCase<TimelineName.IntestineTutorial, TimelineEntity.IntestineTutorial>.Factory()
                        .Create();

                instance.KeyValueUseCase =
                    new DefaultKeyValueUseCase.Factory().Create(Constants.KeyValueTutorialSavePath);
            }
        }

        public TransitionUseCase TransitionUseCase { get; private set; }
        public CAFU.Routing.Domain.UseCase.IRoutingUseCase RoutingUseCase { get; set; }
        public IKeyValueUseCase KeyValueUseCase { get; set; }
        public ITimelineUseCase<TimelineName.IntestineTutorial, TimelineEntity.IntestineTutorial> TimelineUseCase { get; private set; }

        /// <summary>
        /// Typed as ISubject, so code holding this presenter can both raise and observe the end of
        /// the tutorial.
        /// </summary>
        public ISubject<Unit> OnEndTutorialAsObservable { get; } = new Subject<Unit>();

        public string AnalyticsSceneName => "intestine_tutorial";

        public void Load()
        {
            FirebaseAnalytics.Instance.LogEventShow(this.AnalyticsSceneName);
        }

        public void Start()
        {
            var showDirector = this.GetPlayableDirector(TimelineName.IntestineTutorial.Show);
            // The timeline is only started here; nothing waits for it to finish before Start
            // returns.
            showDirector.Play();
        }

        public void PlayTutorialHide()
        {
            var hideDirector = this.GetPlayableDirector(TimelineName.IntestineTutorial.Hide);
            // Like Start, this plays the Hide timeline and returns at once without waiting for it
            // to end.
            hideDirector.Play();
        }
    }
}
