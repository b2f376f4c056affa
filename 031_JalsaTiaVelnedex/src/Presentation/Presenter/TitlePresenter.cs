/*
 * Presenter for the title scene. It opens the parent-area scene over the title, moves to the knead
 * workshop, and hands off to another project through the pavilion loader. It also reports whether
 * the escape key should act. The factory creates every use case it needs, and several of them are
 * exposed so that the presenter interfaces can reach them.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Data.Entity;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Velnedex.Domain.Enumerates;
using static JalsaTia.Velnedex.Domain.Enumerates.Common.TimelineName;
using UniRx;
using UnityEngine.SceneManagement;
using TitleTimelineEntity = JalsaTia.Velnedex.Data.Entity.Common.TimelineEntity.Title;

namespace JalsaTia.Velnedex.Presentation.Presenter
{
    public class TitlePresenter : IMusicPresenter<MusicName>, ITimelinePresenter<Title, TitleTimelineEntity>, ITitleAdvertiseLoadablePresenter, IParentalGateControllablePresenter
    {
        private TransitionUseCase TransitionUseCase { get; set; }

        public IRoutingUseCase RoutingUseCase { get; set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public ITimelineUseCase<Title, TitleTimelineEntity> TimelineUseCase { get; private set; }

        public ITitleAdvertiseUseCase AdvertiseUseCase { get; set; }

        public IBannerUseCase BannerUseCase { get; set; }

        public string AnalyticsSceneName => "title";

        private IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }

        public void LoadTitleParentScene()
        {
            // The scene is loaded additively, so the title stays loaded underneath and its
            // presenter keeps working.
            RoutingUseCase.LoadScene(SceneName.Title_Parent.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        public void TransitionToWorkshopKnead()
        {
            TransitionUseCase.Transition(SceneName.WorkshopKnead.GetFullQualifiedSceneName());
        }

        public IObservable<Unit> OnUnloadTitleParentSceneAsObservable()
        {
            // Scene-unload events for the parent scene are reduced to Unit, so callers only learn
            // that the overlay closed.
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Title_Parent.GetFullQualifiedSceneName()).AsUnitObservable();
        }

        public void LoadJalsaTiaScene()
        {
            // Title music is stopped before the pavilion load begins.
            this.StopMusic();
            PavilionLoaderUseCase.Load(ProjectName.JalsaTia);
        }

        /// <summary>
        /// The escape key is enabled only when neither overlay is loaded: the parent scene or the
        /// advertise scene.
        /// </summary>
        public bool EnableEscapeKey()
        {
            return !LoadedTitleParentScene() && !LoadedTitleAdvertiseScene();
        }

        private bool LoadedTitleParentScene()
        {
            return RoutingUseCase.HasLoaded(SceneName.Title_Parent.GetFullQualifiedSceneName());
        }

        private bool LoadedTitleAdvertiseScene()
        {
            // This scene is looked up by its literal name rather than through SceneName, so
            // renaming that scene means editing this string.
            return RoutingUseCase.HasLoaded("Common_TitleAdvertise");
        }

        public class Factory : DefaultPresenterFactory<TitlePresenter>
        {
            /// <summary>
            /// Every dependency is assigned here after base initialization; methods called before
            /// the factory runs would find them null.
            /// </summary>
            protected override void Initialize(TitlePresenter instance)
            {
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.BannerUseCase = new BannerUseCase.Factory().Create();
                instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();
                instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<Title, TitleTimelineEntity>.Factory().Create();
            }
        }
    }
}
