/*
 * Runs the cleaning tutorial overlay. StartScene plays its Show timeline. The close button plays
 * Hide and, once Hide stops, unloads the tutorial scene, which is the signal CleaningPresenter
 * waits for before starting its round. It also exposes a bool observable and a Watched call, both
 * forwarding to CleaningTutorialUseCase.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain.UseCase;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Evreto.Presentation.Presenter
{
    public class CleaningTutorialPresenter : ITimelinePresenter<TimelineName.Cleaning_Tutorial, TimelineEntity.Cleaning_Tutorial>
    {
        #region IViewController
        private RoutingUseCase RoutingUseCase { get; set; }
        #endregion

        #region ITimelinePresenter
        public ITimelineUseCase<TimelineName.Cleaning_Tutorial, TimelineEntity.Cleaning_Tutorial> TimelineUseCase { get; private set; }
        #endregion

        #region Constants
        /// <summary>
        /// The analytics name for the tutorial, kept separate from the "cleaning" name used by the
        /// round itself.
        /// </summary>
        public string AnalyticsSceneName
        {
            get { return "cleaning_tutorial"; }
        }
        #endregion

        #region Fields
        private CleaningTutorialUseCase CleaningTutorialUseCase { get; set; }
        #endregion

        #region IDialogPresenter
        public void StartScene()
        {
            this.GetPlayableDirector(TimelineName.Cleaning_Tutorial.Show).Play();
        }

        public void OnClickButtonClose()
        {
            this.GetPlayableDirector(TimelineName.Cleaning_Tutorial.Hide).Play();
            // Unloading waits for Hide to stop, so the hide timeline plays in full before the
            // scene is removed.
            this.GetPlayableDirector(TimelineName.Cleaning_Tutorial.Hide)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // Close Tutorial
                    RoutingUseCase.UnloadScene(SceneName.Cleaning_Tutorial.GetFullQualifiedSceneName());
                });
        }
        #endregion

        public IObservable<bool> OnChangeTutorialAsObservable()
        {
            return CleaningTutorialUseCase.OnChangeCleaningTutorialAsObservable();
        }

        public void Watched()
        {
            // Marking the tutorial as watched is left entirely to the use case.
            CleaningTutorialUseCase.Watched();
        }


        #region DefaultPresenterFactory
        public new class Factory : DefaultPresenterFactory<CleaningTutorialPresenter>
        {
            /// <summary>
            /// Unlike the factories of the other presenters, this one runs no Initialize step
            /// afterwards. It only assigns use cases, and StartScene starts the work.
            /// </summary>
            protected override void Initialize(CleaningTutorialPresenter instance)
            {
                base.Initialize(instance);

                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Cleaning_Tutorial, TimelineEntity.Cleaning_Tutorial>.Factory().Create();
                instance.CleaningTutorialUseCase = new CleaningTutorialUseCase.Factory().Create();
            }
        }
        #endregion
    }
}
