/*
 * Controls the luggage tutorial scene that LuggagePresenter loads additively. Show plays at start,
 * and closing plays Hide and unloads the scene after Hide stops. That unload is the signal
 * LuggagePresenter waits for before it starts its own music and Show timeline. The watched flag
 * and its bool change stream pass straight through to LuggageTutorialUseCase.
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
    public partial class LuggageTutorialPresenter : ITimelinePresenter<TimelineName.Luggage_Tutorial, Luggage_Tutorial>
    {
        RoutingUseCase RoutingUseCase { get; set; }
        public ITimelineUseCase<TimelineName.Luggage_Tutorial, Luggage_Tutorial> TimelineUseCase { get; private set; }
        public string AnalyticsSceneName => "luggage_tutorial";

        LuggageTutorialUseCase LuggageTutorialUseCase { get; set; }
    }

    public partial class LuggageTutorialPresenter : ITimelinePresenter<TimelineName.Luggage_Tutorial, Luggage_Tutorial>
    {
        public void StartScene()
        {
            this.GetPlayableDirector(TimelineName.Luggage_Tutorial.Show).Play();
        }

        public void OnClickButtonClose()
        {
            this.GetPlayableDirector(TimelineName.Luggage_Tutorial.Hide).Play();
            // The unload waits for the Hide director's stop notification, so the closing animation
            // finishes before the scene is removed.
            this.GetPlayableDirector(TimelineName.Luggage_Tutorial.Hide).OnBehaviourStopAsObservable().Subscribe(
            _ =>
            {
                // This is the same SceneName.Luggage_Tutorial that the luggage scene loaded, so
                // unloading it fires LuggagePresenter's OnUnloadTutorialSceneAsObservable.
                RoutingUseCase.UnloadScene(SceneName.Luggage_Tutorial.GetFullQualifiedSceneName());
            });
        }
    }

    public partial class LuggageTutorialPresenter
    {
        public System.IObservable<bool> OnChangeTutorialAsObservable()
        {
            return LuggageTutorialUseCase.OnChangeLuggageTutorialAsObservable();
        }

        public void Watched()
        {
            LuggageTutorialUseCase.Watched();
        }
    }

    public partial class LuggageTutorialPresenter
    {
        public class Factory : DefaultPresenterFactory<LuggageTutorialPresenter>
        {
            protected override void Initialize(LuggageTutorialPresenter instance)
            {
                // Base initialization runs first, then each use case is created for this instance.
                base.Initialize(instance);

                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Luggage_Tutorial, Luggage_Tutorial>.Factory().Create();
                instance.LuggageTutorialUseCase = new LuggageTutorialUseCase.Factory().Create();
            }
        }
    }
}
