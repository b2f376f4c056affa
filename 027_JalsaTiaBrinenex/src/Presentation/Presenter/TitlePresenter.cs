/*
 * Runs the title screen. Each button handler calls a use case that switches to the Menu scene,
 * opens the parent scene on top of the title, or hands off to the pavilion loader. The queries
 * report whether an additive scene is loaded and when the parent scene is unloaded. All use cases
 * are filled in by the nested Factory, so the handlers only work on an instance that the Factory
 * initialised.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using UniRx;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
    /// <summary>
    /// Implements interfaces from the timeline, music, advertise and parental-gate modules. The
    /// calls this.OnClickBanner and this.StopMusic below are extension methods that these
    /// interfaces make available, since the class declares no such members.
    /// </summary>
    public class TitlePresenter :
        ITimelinePresenter<TimelineName.Title, Data.Entity.TimelineEntity.Title>,
        IMusicPresenter<MusicName>,
        ITitleAdvertiseLoadablePresenter,
        IParentalGateControllablePresenter
    {
        // ================================================================ UseCase

        public IRoutingUseCase RoutingUseCase { get; private set; }
        public IBannerUseCase BannerUseCase { get; private set; }
        public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }
        /// <summary>
        /// TransitionUseCase and PavilionLoaderUseCase are private and set only in
        /// Factory.Initialize; on an instance built any other way they stay null, and the start and
        /// pavilion handlers would throw.
        /// </summary>
        TransitionUseCase TransitionUseCase { get; set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Title, Data.Entity.TimelineEntity.Title> TimelineUseCase { get; private set; }
        IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }

        // ================================================================ Customize

        public void OnClickButtonBanner()
        {
            this.OnClickBanner();
        }

        public void OnClickButtonStart()
        {
            // Goes through the transition use case, not RoutingUseCase, so the Menu scene is
            // reached by whatever transition that use case performs.
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        public void OnClickButtonParent()
        {
            // Additive mode keeps the title scene loaded underneath. LoadedAdditiveScene and
            // OnUnloadTitleParentSceneAsObservable look up the same Title_Parent scene name.
            RoutingUseCase.LoadScene(SceneName.Title_Parent.GetFullQualifiedSceneName(), UnityEngine.SceneManagement.LoadSceneMode.Additive);
        }

        public void OnClickButtonPavilion()
        {
            // Music is stopped before control passes to the pavilion loader.
            this.StopMusic();
            PavilionLoaderUseCase.Load(Common.Projects.Application.Enumerates.ProjectName.JalsaTia);
        }

        // ================================================================ Tool

        public bool LoadedAdditiveScene()
        {
            // Returns true if either the parent scene or the "Common_TitleAdvertise" scene is
            // loaded; the second check runs only when the first is false.
            return RoutingUseCase.HasLoaded(SceneName.Title_Parent.GetFullQualifiedSceneName()) ||
                RoutingUseCase.HasLoaded("Common_TitleAdvertise");
        }

        public IObservable<Unit> OnUnloadTitleParentSceneAsObservable()
        {
            // AsUnitObservable drops the routing payload, so subscribers learn only that the
            // unload happened.
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Title_Parent.GetFullQualifiedSceneName()).AsUnitObservable();
        }

        // ================================================================ Factory

        public class Factory : DefaultPresenterFactory<TitlePresenter>
        {
            protected override void Initialize(TitlePresenter instance)
            {
                // The base initialisation runs first, then every use-case property is assigned its
                // own newly created instance.
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();
                instance.BannerUseCase = new BannerUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Title, Data.Entity.TimelineEntity.Title>.Factory().Create();
                instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
            }
        }
    }
}
