/*
 * Connects the title screen's views to their use cases: the transition to character select,
 * additive loading and unloading of the Title_Parent scene, ad and banner use cases, music, and a
 * loader that opens another project. Whether a scene is loaded is answered by asking the routing
 * use case about a scene name, and unload events are reduced to Unit streams so subscribers learn
 * only that the unload happened. Two of these checks use literal scene names instead of SceneName
 * values.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Transition.Presentation.Presenter;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity;
using UnityEngine.SceneManagement;
using UniRx;

namespace JalsaTia.Obdara.Presentation.Presenter
{
    /// <summary>
    /// Title screen presenter: starts the game, opens the parent area additively, shows ads and
    /// goes back to the menu.
    /// </summary>
    public class TitlePresenter : ITimelinePresenter<TimelineName.Title, TimelineEntity.Title>, ITitleAdvertiseLoadablePresenter, IParentalGateControllablePresenter, IMusicPresenter<MusicName>
    {
        public class Factory : DefaultPresenterFactory<TitlePresenter>
        {
            protected override void Initialize(TitlePresenter instance)
            {
                // Each of the seven use cases is created once here; the private and private-set
                // properties have no other setter.
                base.Initialize(instance);
                instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();
                instance.BannerUseCase = new BannerUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Title, TimelineEntity.Title>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
            }
        }

        public IBannerUseCase BannerUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Title, TimelineEntity.Title> TimelineUseCase { get; private set; }
        public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        private TransitionUseCase TransitionUseCase { get; set; }
        private IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }

        public void TransitionToCharacterSelect()
        {
            TransitionUseCase.Transition(SceneName.CharacterSelect.GetFullQualifiedSceneName());
        }

        public void LoadTitleParentScene()
        {
            // Additive mode keeps the title scene loaded underneath, so when Title_Parent is
            // unloaded later the title is still present, and OnUnloadTitleParentSceneAsObservable
            // reports that moment.
            RoutingUseCase.LoadScene(SceneName.Title_Parent.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        public bool LoadedTitleParentScene()
        {
            // Lets callers check whether Title_Parent is already open before calling
            // LoadTitleParentScene again.
            return RoutingUseCase.HasLoaded(SceneName.Title_Parent.GetFullQualifiedSceneName());
        }

        public IObservable<Unit> OnUnloadTitleParentSceneAsObservable()
        {
            // AsUnitObservable drops whatever value the routing event carries, so subscribers
            // receive one Unit per unload of Title_Parent.
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Title_Parent.GetFullQualifiedSceneName()).AsUnitObservable();
        }

        /// <summary>
        /// Music is stopped before loading so it does not keep playing into the menu.
        /// </summary>
        public void OnClickButtonPavilion()
        {
            this.StopMusic();
            // The project passed to the loader is fixed; this presenter offers no way to choose
            // another.
            PavilionLoaderUseCase.Load(ProjectName.HautsHotoMotto);
        }

        public bool LoadedTitleAdvertiseScene()
        {
            // Uses a literal scene name rather than a SceneName value, so renaming that scene has
            // to be matched here by hand; the same holds for Common_Dialog below.
            return RoutingUseCase.HasLoaded("Common_TitleAdvertise");
        }

        public IObservable<Unit> OnUnloadCommonDialogSceneAsObservable()
        {
            return RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
        }
    }
}
