/*
 * Backs the title screen. The start button goes to the menu through the transition use case. The
 * parent page is loaded additively and its unload can be observed. The pavilion button stops the
 * music and hands off to the pavilion loader. LoadedAdditiveScene reports whether the title
 * advertisement scene or the parent page is currently loaded. The factory, named
 * TitlePresenterFactory rather than Factory, fills all seven use cases and runs no Initialize
 * step.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using UniRx;
using UnityEngine.SceneManagement;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;

namespace JalsaTia.Galrodex.Presentation.Presenter
{
    /// <summary>
    ///     Presenter of Title.
    /// </summary>
    public class TitlePresenter :
        ITimelinePresenter<TimelineName.Title, TimelineEntity.Title>,
        IMusicPresenter<MusicName>,
        ITitleAdvertiseLoadablePresenter,
        IParentalGateControllablePresenter
    {
        #region Properties

        /// <summary>
        ///     Accessor for IMusicUseCase.
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        ///     Accessor for IRoutingUseCase.
        /// </summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary>
        ///     Accessor for IBannerUseCase.
        /// </summary>
        public IBannerUseCase BannerUseCase { get; private set; }

        /// <summary>
        ///     Accessor for ITitleAdvertiseUseCase.
        /// </summary>
        public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }

        /// <summary>
        ///     Accessor for ITimelineUseCase.
        /// </summary>
        public ITimelineUseCase<TimelineName.Title, TimelineEntity.Title> TimelineUseCase { get; private set; }

        /// <summary>
        /// These are private helpers for this presenter's own handlers. The five public use cases
        /// above are the ones its presenter interfaces expose.
        /// </summary>
        private TransitionUseCase TransitionUseCase { get; set; }
        private IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }
        #endregion

        public void OnClickButtonStart()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        public void LoadTitleParentScene()
        {
            // Additive mode keeps the title scene loaded underneath the parent page, and
            // TitleParentPresenter.UnloadScene removes the page again.
            RoutingUseCase.LoadScene(SceneName.Title_Parent.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        public IObservable<Unit> OnUnloadTitleParentSceneAsObservable()
        {
            // Takes the routing unload stream for the Title_Parent scene name and drops its
            // payload, so subscribers only learn that the parent page closed.
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Title_Parent.GetFullQualifiedSceneName()).AsUnitObservable();
        }

        /// <summary>
        /// パビリオンボタンから遷移する.
        /// </summary>
        public void OnTapButtonPavilion()
        {
            // 音楽を停止してパビリオン移行
            this.StopMusic();

            // Runs after StopMusic, so the title music is stopped before the pavilion loader is
            // given the project name.
            PavilionLoaderUseCase.Load(ProjectName.JalsaTia);
        }

        /// <summary>
        /// 広告などが読み込まれているかどうかを返す. 
        /// </summary>
        /// <returns></returns>
        public bool LoadedAdditiveScene()
        {
            // True while either additive scene is loaded. For example, with only the parent page
            // open, the first check is false and the second is true. The advertisement scene is
            // checked by its literal name and the parent page by its SceneName.
            return RoutingUseCase.HasLoaded("Common_TitleAdvertise") ||
                RoutingUseCase.HasLoaded(SceneName.Title_Parent.GetFullQualifiedSceneName());
        }

        #region IPresenterFactory

        /// <summary>
        ///     IPresenterFactory's default implementation of TitlePresenter.
        /// </summary>
        public class TitlePresenterFactory : DefaultPresenterFactory<TitlePresenter>
        {
            #region Initialize

            /// <summary>
            ///     Initialize to the instance.
            /// </summary>
            /// <param name="instance">Instance.</param>
            protected override void Initialize(TitlePresenter instance)
            {
                // Initialize base.
                base.Initialize(instance);

                // Create each UseCase.
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.BannerUseCase = new BannerUseCase.Factory().Create();
                instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Title, TimelineEntity.Title>.Factory().Create();
                // The pavilion loader is needed only by OnTapButtonPavilion.
                instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
            }

            #endregion
        }

        #endregion
    }
}
