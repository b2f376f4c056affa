/*
 * Backs the menu screen. Its buttons go to the Wrap scene, the Ziploc scene or back to the title
 * through the transition use case, and it can report whether the title advertisement scene is
 * loaded. The factory fills the music, timeline, transition and routing use cases. Unlike the
 * finish presenters, it has no Initialize step.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;

namespace JalsaTia.Galrodex.Presentation.Presenter
{
    /// <summary>
    ///     Presenter of Menu.
    /// </summary>
    public class MenuPresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.Menu, TimelineEntity.Menu>
    {
        #region Properties

        /// <summary>
        ///     Accessor for IMusicUseCase.
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        ///     Accessor for ITimelineUseCase.
        /// </summary>
        public ITimelineUseCase<TimelineName.Menu, TimelineEntity.Menu> TimelineUseCase { get; private set; }

        /// <summary>
        /// Both are private and set only by the factory, so the button handlers and
        /// LoadedAdditiveScene work only on instances made through Factory.Create.
        /// </summary>
        private IRoutingUseCase RoutingUseCase { get; set;}
        private TransitionUseCase TransitionUseCase { get; set; }

        #endregion

        /// <summary>
        /// Each game has its own handler. The scene names come from the SceneName enum through
        /// GetFullQualifiedSceneName.
        /// </summary>
        public void OnClickButtonWrap()
        {
            TransitionUseCase.Transition(SceneName.Wrap.GetFullQualifiedSceneName());
        }

        public void OnClickButtonZiploc()
        {
            TransitionUseCase.Transition(SceneName.Ziploc.GetFullQualifiedSceneName());
        }

        public void OnClickButtonBack()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// 広告が読み込まれいるかどうかを返す. 
        /// </summary>
        /// <returns></returns>
        public bool LoadedAdditiveScene()
        {
            // Checks the advertisement scene by its literal name rather than by a SceneName
            // member, so the name must match exactly. Unlike TitlePresenter, this check does not
            // also look at the Title_Parent scene.
            return RoutingUseCase.HasLoaded("Common_TitleAdvertise");
        }

        #region IPresenterFactory

        /// <summary>
        ///     IPresenterFactory's default implementation of MenuPresenter.
        /// </summary>
        public class Factory : DefaultPresenterFactory<MenuPresenter>
        {
            #region Initialize

            /// <summary>
            ///     Initialize to the instance.
            /// </summary>
            /// <param name="instance">Instance.</param>
            protected override void Initialize(MenuPresenter instance)
            {
                // Initialize base.
                base.Initialize(instance);

                // Create each UseCase.
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Menu, TimelineEntity.Menu>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                // The order here does not matter, because no Initialize call follows.
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }

            #endregion
        }

        #endregion
    }
}
