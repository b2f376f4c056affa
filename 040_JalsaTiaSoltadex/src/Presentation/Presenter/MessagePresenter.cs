/*
 * Drives the message scene. Load logs a show event and registers the finish-advertise actions.
 * Start plays the message timeline, and when it stops, loads the finish-advertise scene. The
 * Factory fills every use case property before the presenter is used. The two transition methods
 * are also the callbacks handed to the advertise registration, and they send the player to the
 * menu or the title scene.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using static JalsaTia.Soltadex.Data.Entity.TimelineEntity;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine.Playables;
using static JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Soltadex.Util.FirebaseAnalytics>;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    public class MessagePresenter :
        IFinishAdvertiseLoadablePresenter,
        IButtonTransitionPresenter,
        ITimelinePresenter<TimelineName.Message, Message>, IMusicPresenter<MusicName>,
        IParentalGateControllablePresenter, IAnalyticsPresenter
    {
        public TransitionUseCase TransitionUseCase { get; private set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }

        public ITimelineUseCase<TimelineName.Message, Message> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        /// The same scene name goes to the analytics show event and to the advertise registration,
        /// so both report under one key.
        /// </summary>
        public string AnalyticsSceneName => "message";

        public void Load()
        {
            Instance.LogEventShow(AnalyticsSceneName);

            // The three callbacks go in this order: an empty one, one that goes to the menu, and
            // one that goes to the title. The pavilion name and scene name are passed with them.
            this.RegisterAdvertiseAction("soltadex_finish", () => { }, () => { TransitionToMenu(); }, () => { TransitionToTitle(); }, Instance.GetPavilionName(), AnalyticsSceneName);
        }

        public void Start()
        {
            // The director is looked up by the timeline name through the timeline use case that
            // the Factory sets.
            var playableDirector = this.GetPlayableDirector(TimelineName.Message.SoltadexMessage);

            playableDirector.Play();

            // Take(1) keeps only the first stop of the timeline. The finish-advertise scene is
            // therefore loaded once, even if the director stops again later.
            playableDirector.OnBehaviourStopAsObservable().Take(1).Subscribe(_ =>
            {
                this.LoadFinishAdvertiseScene();
            });
        }

        public void TransitionToTitle()
        {
            // The scene enum is turned into its full scene name before being handed to the
            // transition use case; TransitionToMenu does the same for the menu.
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public void TransitionToMenu()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Builds the presenter and fills its use case properties. Their setters are private, so
        /// this nested class is the only place outside the members that sets them.
        /// </summary>
        public class Factory : DefaultPresenterFactory<MessagePresenter>
        {
            protected override void Initialize(MessagePresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Message, Message>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
            }
        }
    }
}
