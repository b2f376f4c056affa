/*
 * Presents the additive Ziploc tutorial. StartTutorial plays the Show timeline, and the end of
 * Show is reported through OnEndTutorialAsObservable. CloseTutorial plays Hide, marks the tutorial
 * as watched and unloads the tutorial scene once Hide stops. The factory assigns the timeline,
 * routing and key-value use cases before Initialize sets up the Show subscription.
 */
using System;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.KeyValueStore.Domain.UseCase;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;

namespace JalsaTia.Galrodex.Presentation.Presenter
{
    public class ZiplocTutorialPresenter : ITimelinePresenter<TimelineName.ZiplocTutorial, TimelineEntity.ZiplocTutorial>,
        IAdditiveTutorialPresenter
    {
        public ITimelineUseCase<TimelineName.ZiplocTutorial, TimelineEntity.ZiplocTutorial> TimelineUseCase
        {
            private set;
            get;
        }
        
        public IKeyValueUseCase KeyValueUseCase { private set; get; }

        private readonly Subject<Unit> OnEndTutorialSubject = new Subject<Unit>();

        private IRoutingUseCase RoutingUseCase { set; get; }
        
        private void Initialize()
        {
            // First keeps this to one notification, so only the first Show stop after construction
            // raises the end event.
            this
                .GetPlayableDirector(TimelineName.ZiplocTutorial.Show)
                .OnBehaviourStopAsObservable()
                .First()
                .Subscribe(_ =>
                {
                    OnEndTutorialSubject.OnNext(Unit.Default);
                });
        }

        public void StartTutorial()
        {
            this
                .GetPlayableDirector(TimelineName.ZiplocTutorial.Show)
                .Play();
        }

        public void CloseTutorial()
        {
            // The Hide stop is subscribed before Play so the unload cannot be missed; each call
            // adds its own one-shot subscription.
            this
                .GetPlayableDirector(TimelineName.ZiplocTutorial.Hide)
                .OnBehaviourStopAsObservable()
                .First()
                .Subscribe(_ =>
                {
                    RoutingUseCase.UnloadScene<SceneName>(SceneName.Ziploc_Tutorial);
                });

            // This is recorded before Hide plays, so the watched flag does not depend on the Hide
            // timeline finishing.
            this.SaveTutorialAsWatched(SceneName.Ziploc_Tutorial);

            this
                .GetPlayableDirector(TimelineName.ZiplocTutorial.Hide)
                .Play();
        }
        
        public void OnClickCloseButton()
        {
            CloseTutorial();
        }

        public IObservable<Unit> OnEndTutorialAsObservable => OnEndTutorialSubject;

        public class Factory : DefaultPresenterFactory<ZiplocTutorialPresenter>
        {
            protected override void Initialize(ZiplocTutorialPresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase = new TimelineUseCase<TimelineName.ZiplocTutorial, TimelineEntity.ZiplocTutorial>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                // Watched flags live in the tutorial save path, separate from the score and
                // temporary stores.
                instance.KeyValueUseCase = new DefaultKeyValueUseCase.Factory().Create(Constants.KeyValueTutorialSavePath);

                instance.Initialize();
            }
        }
    }
}
