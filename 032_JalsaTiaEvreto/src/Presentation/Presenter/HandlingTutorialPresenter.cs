/*
 * Drives the handling tutorial scene. Its Show timeline plays on start, and closing plays the Hide
 * timeline and then unloads the scene once that timeline stops. It also passes the tutorial's
 * watched flag and its bool change stream straight through to HandlingTutorialUseCase. All three
 * use cases are assigned only in the nested Factory's Initialize, so every method here relies on
 * the instance having come from that factory.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Evreto.Application.Enumerate;
using static JalsaTia.Evreto.Data.Entity.TimelineEntity;
using JalsaTia.Evreto.Domain.UseCase;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Evreto.Presentation.Presenter
{
    public partial class HandlingTutorialPresenter : ITimelinePresenter<TimelineName.Handling_Tutorial, Handling_Tutorial>
    {
        RoutingUseCase RoutingUseCase { get; set; }
        public ITimelineUseCase<TimelineName.Handling_Tutorial, Handling_Tutorial> TimelineUseCase { get; private set; }
        public string AnalyticsSceneName => "handling_tutorial";

        HandlingTutorialUseCase HandlingTutorialUseCase { get; set; }
    }

    public partial class HandlingTutorialPresenter : ITimelinePresenter<TimelineName.Handling_Tutorial, Handling_Tutorial>
    {
        public void StartScene()
        {
            // Show starts as soon as the scene starts, with no wait on any other scene or event.
            this.GetPlayableDirector(TimelineName.Handling_Tutorial.Show).Play();
        }

        public void OnClickButtonClose()
        {
            this.GetPlayableDirector(TimelineName.Handling_Tutorial.Hide).Play();
            // The unload is tied to the Hide director's stop notification, so the scene stays
            // loaded until the closing timeline has finished playing.
            this.GetPlayableDirector(TimelineName.Handling_Tutorial.Hide).OnBehaviourStopAsObservable().Subscribe(
            _ =>
            {
                // The scene is unloaded by its fully qualified name built from
                // SceneName.Handling_Tutorial.
                RoutingUseCase.UnloadScene(SceneName.Handling_Tutorial.GetFullQualifiedSceneName());
            });
        }
    }

    public partial class HandlingTutorialPresenter
    {
        public System.IObservable<bool> OnChangeTutorialAsObservable()
        {
            return HandlingTutorialUseCase.OnChangeHandlingTutorialAsObservable();
        }

        public void Watched()
        {
            HandlingTutorialUseCase.Watched();
        }
    }

    public partial class HandlingTutorialPresenter
    {
        public class Factory : DefaultPresenterFactory<HandlingTutorialPresenter>
        {
            protected override void Initialize(HandlingTutorialPresenter instance)
            {
                // Base initialization runs first, then each use case is created fresh for this
                // instance.
                base.Initialize(instance);

                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Handling_Tutorial, Handling_Tutorial>.Factory().Create();
                instance.HandlingTutorialUseCase = new HandlingTutorialUseCase.Factory().Create();
            }
        }
    }
}
