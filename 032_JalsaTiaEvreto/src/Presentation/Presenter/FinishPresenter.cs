/*
 * Drives the finish scene. StartScene plays the main music, subscribes to the stop of the
 * Finish.Wait timeline and then starts that timeline. When the timeline stops, the finish
 * advertisement scene is loaded. Two button handlers leave the scene through the transition use
 * case, going to the Counter scene or the Title scene. The nested Factory assigns every use case
 * after base initialization, and StartScene and the handlers depend on those assignments.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Evreto.Application.Enumerate;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Evreto.Presentation.Presenter
{
    public class FinishPresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.Finish, Data.Entity.TimelineEntity.Finish>,
        IFinishAdvertiseLoadablePresenter,
        IParentalGateControllablePresenter
    {
        public string AdvertisementId => "evreto_finish";

        public ITimelineUseCase<TimelineName.Finish, Data.Entity.TimelineEntity.Finish> TimelineUseCase { get; private set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }

        public string AnalyticsSceneName => "finish";

        /// <summary>
        /// This property is private, so only the nested Factory can set it. OnClickButtonReply and
        /// OnClickButtonFinish dereference it, so they may only run after Factory.Initialize.
        /// </summary>
        TransitionUseCase TransitionUseCase { get; set; }
        
        public void StartScene()
        {
            this.PlayMusic(MusicName.Main, true, true);
            // The stop subscription is made before Play is called, so a handler is already
            // attached when the timeline begins.
            StartObservingShowTimelineFinished();
            PlayShowTimeline();
        }

        // 返事ボタン
        public void OnClickButtonReply()
        {
            // The enum value is turned into its fully qualified scene name before it is handed to
            // the transition.
            TransitionUseCase.Transition(SceneName.Counter.GetFullQualifiedSceneName());
        }

        public void OnClickButtonFinish()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        void PlayShowTimeline()
        {
            this.GetPlayableDirector(TimelineName.Finish.Wait).Play();
        }

        void StartObservingShowTimelineFinished()
        {
            // The subscription is neither stored nor disposed. Each call adds another handler to
            // the same director, and each handler loads the advertisement scene when the timeline
            // stops.
            this.GetPlayableDirector(TimelineName.Finish.Wait).OnBehaviourStopAsObservable()
                .Subscribe(_ => this.LoadFinishAdvertiseScene());
        }
        
        public class Factory : DefaultPresenterFactory<FinishPresenter>
        {
            protected override void Initialize(FinishPresenter instance)
            {
                // Base initialization runs first, and then each use case is built by its own
                // Factory. The nested class can reach the private setters.
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Finish, Data.Entity.TimelineEntity.Finish>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
    }
}
