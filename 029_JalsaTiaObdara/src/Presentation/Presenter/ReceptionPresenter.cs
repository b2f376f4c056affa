/*
 * Gives the reception screen's view layer one object to work through: it reads the avatar's and
 * the clerk's reception timeline names and the clerk's sprite, plays music and timelines, and
 * moves to the menu scene. The constructor leaves every use case null. Only the nested Factory
 * fills them, so instances must come from Factory; an instance made with new fails on its first
 * getter or transition call.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using static JalsaTia.Obdara.Data.Entity.TimelineEntity;
using JalsaTia.Obdara.Domain.UseCase;
using UnityEngine;

namespace JalsaTia.Obdara.Presentation.Presenter
{
    public class ReceptionPresenter :
        ITimelinePresenter<TimelineName.Reception, Reception>,
        IMusicPresenter<MusicName>
    {
        /// <summary>
        /// Empty on purpose: dependencies arrive through Factory.Initialize, which can use the
        /// private setters because it is nested in this class.
        /// </summary>
        public ReceptionPresenter()
        {
            // do nothing
        }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Reception, Reception> TimelineUseCase { get; private set; }

        /// <summary>
        /// Kept private, so views reach avatar, clerk and transition behaviour only through the
        /// methods below.
        /// </summary>
        private AvatarUseCase AvatarUseCase { get; set; }
        private ClerkUseCase ClerkUseCase { get; set; }
        private IRoutingUseCase RoutingUseCase { get; set; }
        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// The getters delegate with no caching, so each call asks the avatar or clerk use case
        /// again.
        /// </summary>
        public TimelineName.Reception GetAvatarReceptionTimelineName() => this.AvatarUseCase.GetReceptionTimelineName();

        public TimelineName.Reception GetClerkReceptionTimelineName() => this.ClerkUseCase.GetReceptionTimelineName();

        public Sprite GetClerkSprite() => this.ClerkUseCase.GetSprite();

        /// <summary>
        /// GetFullQualifiedSceneName turns the Menu enum value into the string that is handed to
        /// Transition.
        /// </summary>
        public void TransitionToMenu() => this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());

        public class Factory : DefaultPresenterFactory<ReceptionPresenter>
        {
            protected override void Initialize(ReceptionPresenter instance)
            {
                // Runs the base factory setup first. Each property then gets a fresh instance from
                // that use case's own Factory, and no assignment reads another.
                base.Initialize(instance);

                instance.AvatarUseCase = new AvatarUseCase.Factory().Create();
                instance.ClerkUseCase = new ClerkUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Reception, Reception>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
    }
}
