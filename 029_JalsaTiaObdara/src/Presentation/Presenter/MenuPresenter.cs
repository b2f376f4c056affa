/*
 * Presenter for the menu scene. It turns a chosen MenuType into a timeline name and a scene name
 * through MenuUseCase, and it gets the PlayableDirectors for the menu, avatar and clerk
 * animations. Each director lookup first asks a use case for a timeline name and then resolves it
 * with GetPlayableDirector. Scene changes go through TransitionUseCase, and the back button
 * returns to Title. The nested Factory fills in the use cases before any method can use them.
 */
namespace JalsaTia.Obdara.Presentation.Presenter
{
    using CAFU.Core.Presentation.Presenter;
    using CAFU.Core.Utility;
    using CAFU.Music.Domain.UseCase;
    using CAFU.Music.Presentation.Presenter;
    using CAFU.Routing.Domain.UseCase;
    using CAFU.Timeline.Domain.UseCase;
    using CAFU.Timeline.Presentation.Presenter;
    using JalsaTia.Common.Transition.Domain.UseCase;
    using JalsaTia.Obdara.Application;
    using JalsaTia.Obdara.Application.Enumerate;
    using JalsaTia.Obdara.Application.Enumerate.Menu;
    using static JalsaTia.Obdara.Data.Entity.TimelineEntity;
    using JalsaTia.Obdara.Domain.UseCase;
    using UnityEngine.Playables;

    public class MenuPresenter
        : ITimelinePresenter<TimelineName.Menu, Menu>
        , IMusicPresenter<MusicName>
    {
        #region UseCases

        private AvatarUseCase AvatarUseCase { get; set; }

        private ClerkUseCase ClerkUseCase { get; set; }

        private MenuUseCase MenuUseCase { get; set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        private IRoutingUseCase RoutingUseCase { get; set; }

        /// <summary>
        /// Public with a private setter because the implemented timeline presenter interface
        /// exposes it, while only Factory assigns it; the same holds for MusicUseCase above.
        /// </summary>
        public ITimelineUseCase<TimelineName.Menu, Menu> TimelineUseCase { get; private set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        #endregion

        public void SetSelectedMenuType(MenuType menuType)
        {
            // The selection is kept by MenuUseCase only; this presenter holds no copy, so other
            // code reading it must go through the use case.
            this.MenuUseCase.SetSelectedMenuType(menuType);
        }

        public PlayableDirector GetPlayableDirectorByMenuType(MenuType menuType)
        {
            var timelineName = this.MenuUseCase.GetTimelineNameByMenuType(menuType);
            // Two-step lookup: MenuUseCase decides which timeline belongs to the menu type, and
            // GetPlayableDirector turns that name into the director to play.
            return this.GetPlayableDirector(timelineName);
        }

        public void TransitionToNextSceneByMenuType(MenuType menuType)
        {
            // The menu type picks the destination scene, which is passed to the transition in its
            // fully qualified form, the same form MovePreviousScene uses.
            var sceneName = this.MenuUseCase.GetSceneNameByMenuType(menuType);
            this.TransitionUseCase.Transition(sceneName.GetFullQualifiedSceneName());
        }

        public PlayableDirector GetAvatarMenuPlayableDirector()
        {
            var timelineName = this.AvatarUseCase.GetMenuTimelineName();
            return this.GetPlayableDirector(timelineName);
        }

        public PlayableDirector GetClerkMenuAskPlayableDirector()
        {
            var timelineName = this.ClerkUseCase.GetMenuAskTimelineName();
            return this.GetPlayableDirector(timelineName);
        }

        public PlayableDirector GetClerkMenuOkPlayableDirector()
        {
            var timelineName = this.ClerkUseCase.GetMenuOkTimelineName();
            return this.GetPlayableDirector(timelineName);
        }

        public void OnTapButtonBack()
        {
            // The back button only delegates, so changing where back leads needs a change to
            // MovePreviousScene alone.
            this.MovePreviousScene();
        }

        /// <summary>
        /// 前のシーンに遷移
        /// </summary>
        public void MovePreviousScene()
        {
            this.TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public class Factory
            : DefaultPresenterFactory<MenuPresenter>
        {
            protected override void Initialize(MenuPresenter instance)
            {
                // base.Initialize runs before the use cases are assigned; every presenter method
                // dereferences one of these properties, so a presenter not built through this
                // factory fails on its first call.
                base.Initialize(instance);

                instance.AvatarUseCase = new AvatarUseCase.Factory().Create();
                instance.ClerkUseCase = new ClerkUseCase.Factory().Create();
                instance.MenuUseCase = new MenuUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Menu, Menu>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
    }
}
