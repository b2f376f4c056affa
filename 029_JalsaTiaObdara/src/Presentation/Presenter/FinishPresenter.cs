/*
 * Drives the finish scene. It chooses the avatar and clerk finish timelines, supplies the clerk
 * and finished bento sprites, and routes to the title or reception scene. The special-bento flag
 * comes from MenuUseCase and goes through AvatarUseCase, which picks a timeline name.
 * GetPlayableDirector then turns that name into a PlayableDirector. The nested Factory fills every
 * use case after base initialization, including advertise, avatar, clerk and menu, and all methods
 * depend on that. The reset methods destroy the Factory-held avatar and clerk use cases.
 */
#nullable enable
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Domain.UseCase;
using JalsaTia.Obdara.Data.Entity;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using UnityEngine.Playables;
using UnityEngine;

namespace JalsaTia.Obdara.Presentation.Presenter
{
    public class FinishPresenter :
        IDialogControllablePresenter,
        ITimelinePresenter<TimelineName.Finish, TimelineEntity.Finish>,
        IFinishAdvertiseLoadablePresenter,
        IParentalGateControllablePresenter,
        IMusicPresenter<MusicName>
    {
        /// <summary>
        /// The advertise use case is publicly readable and assigned only by the nested Factory.
        /// </summary>
        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }

        /// <summary>
        /// Private and set in Factory.Initialize. Resetting through ResetAvatarUseCase does not
        /// reassign this property.
        /// </summary>
        private AvatarUseCase AvatarUseCase { get; set; }

        private ClerkUseCase ClerkUseCase { get; set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        private MenuUseCase MenuUseCase { get; set; }

        public IRoutingUseCase RoutingUseCase { get; private set; }

        public ITimelineUseCase<TimelineName.Finish, TimelineEntity.Finish>
            TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// Resolves the Title scene to its fully qualified name and transitions to it.
        /// </summary>
        public void TransitionToTitle()
        {
            this.TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public void TransitionToReception()
        {
            this.TransitionUseCase.Transition(SceneName.Reception.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Calls the static Destroy on Factory&lt;AvatarUseCase&gt;. This presenter keeps the
        /// AvatarUseCase reference it got at initialization.
        /// </summary>
        public void ResetAvatarUseCase()
        {
            Factory<AvatarUseCase>.Destroy();
        }

        /// <summary>
        /// Same pattern as ResetAvatarUseCase, applied to Factory&lt;ClerkUseCase&gt;. The
        /// ClerkUseCase property here is left as it was.
        /// </summary>
        public void ResetClerkUseCase()
        {
            Factory<ClerkUseCase>.Destroy();
        }

        public Sprite GetClerkSprite()
        {
            return this.ClerkUseCase.GetSprite();
        }

        /// <summary>
        /// MenuUseCase picks the sprite from the currently selected menu type. No choice is made
        /// here.
        /// </summary>
        public Sprite GetFinishBentoSprite()
        {
            return this.MenuUseCase.GetFinishBentoSpriteBySelectedMenuType();
        }
        
        public bool IsSelectedSpecialBento()
        {
            return this.MenuUseCase.IsSelectedSpecialBento();
        }

        /// <summary>
        /// The flag decides which avatar finish timeline name AvatarUseCase returns. Passing the
        /// result of IsSelectedSpecialBento keeps the avatar in step with the chosen menu. That
        /// name is then looked up as a PlayableDirector.
        /// </summary>
        public PlayableDirector GetAvatarFinishPlayableDirector(bool isSelectedSpecialBento)
        {
            var timelineName = this.AvatarUseCase.GetFinishTimelineName(isSelectedSpecialBento);
            return this.GetPlayableDirector(timelineName);
        }

        /// <summary>
        /// Takes no flag: ClerkUseCase alone supplies the timeline name, which is then resolved to
        /// a director.
        /// </summary>
        public PlayableDirector GetClerkFinishPlayableDirector()
        {
            var timelineName = this.ClerkUseCase.GetFinishTimelineName();
            return this.GetPlayableDirector(timelineName);
        }

        public class Factory : DefaultPresenterFactory<FinishPresenter>
        {
            /// <summary>
            /// Calls base.Initialize first, then creates eight use cases, each through its own
            /// Factory.
            /// </summary>
            protected override void Initialize(FinishPresenter instance)
            {
                base.Initialize(instance);
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.AvatarUseCase = new AvatarUseCase.Factory().Create();
                instance.ClerkUseCase = new ClerkUseCase.Factory().Create();
                instance.MenuUseCase = new MenuUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Finish, TimelineEntity.Finish>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
    }
}
