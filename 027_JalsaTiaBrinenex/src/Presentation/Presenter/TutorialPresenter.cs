/*
 * Runs the tutorial overlay. It plays the Show timeline and then the Tutorial timeline in
 * sequence. Closing plays Hide and unloads the Tutorial scene only after Hide stops. It also
 * passes the tutorial state stream and the Watched call through to TutorialUseCase. The Factory
 * supplies every use case, so methods called on an instance built some other way hit null
 * properties.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using UniRx;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.UseCase;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
    public class TutorialPresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.Tutorial, Data.Entity.TimelineEntity.Tutorial>
    {
        // ================================================================ UseCase

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Tutorial, Data.Entity.TimelineEntity.Tutorial> TimelineUseCase { get; private set; }
        RoutingUseCase RoutingUseCase { get; set; }

        public PlayCountUseCase PlayCountUseCase { get; set; }
        TutorialUseCase TutorialUseCase { get; set; }

        // ================================================================ Access

        public IObservable<bool> OnChangeTutorialAsObservable()
        {
            // Passes the use case's stream straight through; this presenter keeps no tutorial
            // state of its own.
            return TutorialUseCase.OnChangeTutorialAsObservable();
        }

        public void Watched()
        {
            TutorialUseCase.Watched();
        }

        // ================================================================ Customize

        public void StartTimeline()
        {
            // Show is started first. The subscription below then plays the Tutorial timeline once
            // Show's behaviour reports that it has stopped, which chains the two timelines one
            // after the other.
            this.GetPlayableDirector(TimelineName.Tutorial.Show).Play();
            this.GetPlayableDirector(TimelineName.Tutorial.Show)
                .OnBehaviourStopAsObservable().Subscribe(_ =>
                {
                    this.GetPlayableDirector(TimelineName.Tutorial.Tutorial).Play();
                });
        }

        public void OnClickButtonClose()
        {
            // The unload waits for Hide to stop, so the hide animation finishes before the scene
            // and this presenter's views go away.
            this.GetPlayableDirector(TimelineName.Tutorial.Hide).Play();
            this.GetPlayableDirector(TimelineName.Tutorial.Hide)
                .OnBehaviourStopAsObservable().Subscribe(_ =>
                {
                    RoutingUseCase.UnloadScene(SceneName.Tutorial.GetFullQualifiedSceneName());
                });
        }

        // ================================================================ Factory

        public class Factory : DefaultPresenterFactory<TutorialPresenter>
        {
            protected override void Initialize(TutorialPresenter instance)
            {
                // The base setup runs before the use cases are created; RoutingUseCase and
                // TutorialUseCase can be set only here because their setters are private.
                base.Initialize(instance);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Tutorial, Data.Entity.TimelineEntity.Tutorial>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.PlayCountUseCase = new PlayCountUseCase.Factory().Create();
                instance.TutorialUseCase = new TutorialUseCase.Factory().Create();
            }
        }
    }
}
