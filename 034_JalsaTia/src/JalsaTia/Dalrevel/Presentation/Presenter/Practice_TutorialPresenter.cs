/*
 * Runs the practice tutorial overlay. StartScene plays the Show timeline. A tap on close plays
 * Hide, and when Hide stops the presenter records TutorialName through ShownStatusUseCase and
 * unloads the Practice_Tutorial scene. That unload is the event FryPresenter waits for before it
 * starts music and its own Show timeline. HasShown lets views check whether a tutorial name has
 * been recorded.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Presentation.View;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;
using JalsaTia.Dalrevel.Domain.UseCase;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Dalrevel.Presentation.Presenter
{
    public class Practice_TutorialPresenter
        : ITimelinePresenter<TimelineName.Practice_Tutorial, TimelineEntity.Practice_Tutorial>
    {
        /// <summary>
        /// Passed to ShownStatusUseCase when the tutorial closes, and can be passed to HasShown to
        /// check that record.
        /// </summary>
        public const string TutorialName = "PracticeTutorial";

        public string AnalyticsSceneName => "practice_tutorial";
        public ITimelineUseCase<TimelineName.Practice_Tutorial, TimelineEntity.Practice_Tutorial> TimelineUseCase { get; private set; }
        RoutingUseCase RoutingUseCase { get; set; }
        ShownStatusUseCase ShownStatusUseCase { get; set; }

        public void StartScene()
        {
            this.GetPlayableDirector(TimelineName.Practice_Tutorial.Show)
                .Play();
        }

        public bool HasShown(string name)
        {
            return ShownStatusUseCase.HasShown(name);
        }

        public void OnTapButtonClose()
        {
            CloseTutorial();
        }

        void CloseTutorial()
        {
            this.GetPlayableDirector(TimelineName.Practice_Tutorial.Hide)
                .Play();

            // The record and the unload wait for Hide to stop, so the closing animation finishes
            // before the scene is removed.
            this.GetPlayableDirector(TimelineName.Practice_Tutorial.Hide)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    ShownStatusUseCase.Show(TutorialName);
                    // Unloading this scene is the signal that lets FryPresenter continue its
                    // round.
                    RoutingUseCase.UnloadScene(SceneName.Practice_Tutorial.GetFullQualifiedSceneName());
                });
        }

        /// <summary>
        /// Unlike the other factories here, this one has no extra Initialize step, so nothing is
        /// loaded before StartScene.
        /// </summary>
        public class Factory : DefaultPresenterFactory<Practice_TutorialPresenter>
        {
            protected override void Initialize(Practice_TutorialPresenter instance)
            {
                base.Initialize(instance);
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Practice_Tutorial, TimelineEntity.Practice_Tutorial>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.ShownStatusUseCase = new ShownStatusUseCase.Factory().Create();
            }
        }
    }
}
