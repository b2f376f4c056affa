/*
 * Backs the title scene by holding the use cases it delegates to and exposing scene changes,
 * music, pavilion loading and a movie-banner flow. The nested Factory creates every use case and
 * assigns them after base initialization, so each member relies on an instance built by that
 * Factory. Scene switches go through the transition use case. Title_Parent is loaded additively
 * through routing, and unload streams let callers react when that scene or the dialog scene goes
 * away. The movie banner works in steps: register an action with a place code, load a banner model
 * for it, then on a tap log analytics, register the model and fire the click.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModule;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Elnotra.Domain.Enumerates;
using static JalsaTia.Elnotra.Domain.Enumerates.TimelineName;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.UseCase;
using FirebaseAnalytics = JalsaTia.Elnotra.Utility.FirebaseAnalytics;

namespace JalsaTia.Elnotra.Presentation.Presenter
{
    public class TitlePresenter : CAFU.Timeline.Presentation.Presenter.ITimelinePresenter<Title, TimelineEntity.Title>,
        CAFU.Music.Presentation.Presenter.IMusicPresenter<MusicName>,
        ITitleAdvertiseLoadablePresenter,
        IParentalGateControllablePresenter,
        IDialogControllablePresenter
    {
        public ITimelineUseCase<Title, TimelineEntity.Title> TimelineUseCase { get; private set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }
        public IBannerUseCase BannerUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary>
        /// Private and set only in Factory, so scene transitions need an instance built by that
        /// Factory.
        /// </summary>
        TransitionUseCase TransitionUseCase { get; set; }
        IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }

        IBannerMovieAdvertiseUseCase BannerMovieAdvertiseUseCase { get; set; }

        /// <summary>
        /// Assigned from its own BannerUseCase factory Create call, next to BannerUseCase. Every
        /// movie-banner load and tap goes through this one.
        /// </summary>
        IBannerUseCase BannerMovieUseCase { get; set; }

        public bool BannerMovieEnabled { get; set; }

        public void TransitionToMenuScene()
            => TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());

        /// <summary>
        /// The gameplay use cases are destroyed through their factories before the transition is
        /// requested, so the reset comes first.
        /// </summary>
        public void TransitionToFishingSceneForDebugMode()
        {
            InitializeUseCasesForDebugMode();
            TransitionUseCase.Transition(SceneName.Fishing.GetFullQualifiedSceneName());
        }

        public void TransitionToSushiSceneForDebugMode()
        {
            InitializeUseCasesForDebugMode();
            TransitionUseCase.Transition(SceneName.Sushi.GetFullQualifiedSceneName());
        }

        public void LoadTitleParentScene()
            => RoutingUseCase.LoadScene(SceneName.Title_Parent.GetFullQualifiedSceneName(), LoadSceneMode.Additive);

        /// <summary>
        /// Music stops before control passes to the pavilion loader. default(ProjectName) is the
        /// enum's zero value.
        /// </summary>
        public void LoadJalsaTiaScene()
        {
            this.StopMusic();
            PavilionLoaderUseCase.Load(default(ProjectName));
        }

        /// <summary>
        /// True when either Title_Parent or Common_TitleAdvertise is loaded, so either additive
        /// scene counts as open over the title.
        /// </summary>
        public bool LoadedAdditiveScene()
            => RoutingUseCase.HasLoaded(SceneName.Title_Parent.GetFullQualifiedSceneName()) ||
               RoutingUseCase.HasLoaded("Common_TitleAdvertise");

        /// <summary>
        /// AsUnitObservable drops the scene payload, so subscribers only learn that the unload
        /// happened.
        /// </summary>
        public IObservable<Unit> OnUnloadTitleParentSceneAsObservable()
            => RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Title_Parent.GetFullQualifiedSceneName())
                .AsUnitObservable();

        public IObservable<Unit> OnUnloadCommonDialogSceneAsObservable()
            => RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();

        public IObservable<IBannerModel> GetMovieBannerModelAsObservable()
            => BannerMovieUseCase.OnLoadBannerModelAsObservable();

        /// <summary>
        /// Each tap adds a subscription with Take(1), so the handler runs once, on the current
        /// banner model, for that tap.
        /// </summary>
        public void OnTapMovieBanner()
        {
            BannerMovieUseCase.OnLoadBannerModelAsObservable()
                .Take(1)
                .Subscribe(model =>
                {
                    // The tap event is logged only when a pavilion name was registered.
                    // Registering the model and the click still run when the name is empty.
                    if (!string.IsNullOrEmpty(BannerMovieAdvertiseUseCase.GetPavilionName()))
                    {
                        FirebaseAnalytics.Instance.LogEventTap(
                            JalsaTia.Common.Advertise.Domain.Enumerates.SceneName.Title,
                            "banner_icon",
                            BannerMovieAdvertiseUseCase.GetTriggerName(),
                            new FirebaseAnalytics.Parameter("advertise_id", model.Id)
                        );
                    }

                    // The model is registered before OnBannerClick, so the click action and a
                    // later OnClickMovieBanner read the banner that was tapped.
                    BannerMovieAdvertiseUseCase.RegisterBannerModel(model);
                    BannerMovieAdvertiseUseCase.OnBannerClick();
                });
        }

        /// <summary>
        /// Uses the place code held by BannerMovieAdvertiseUseCase, which
        /// RegisterMovieAdvertiseAction supplies. Registering first gives this load its code.
        /// </summary>
        public void LoadMovieAdvertise()
            => BannerMovieUseCase.LoadBannerModel(BannerMovieAdvertiseUseCase.GetPlaceCode());

        /// <summary>
        /// pavilionName defaults to empty. With that default, OnTapMovieBanner skips its analytics
        /// event.
        /// </summary>
        public void RegisterMovieAdvertiseAction(string placeCode, System.Action onBannerClick,
            string pavilionName = "", string triggerName = "")
            => BannerMovieAdvertiseUseCase.RegisterAdvertiseAction(placeCode, onBannerClick, pavilionName, triggerName);

        /// <summary>
        /// Opens the RedirectURL of the banner model last registered, which a tap sets in
        /// OnTapMovieBanner.
        /// </summary>
        public void OnClickMovieBanner()
            => Application.OpenURL(BannerMovieAdvertiseUseCase.GetBannerModel().RedirectURL.ToString());

        /// <summary>
        /// Destroys the cached factory instances of the five gameplay use cases so the debug scenes
        /// do not reuse their earlier state.
        /// </summary>
        void InitializeUseCasesForDebugMode()
        {
            CAFU.Core.Utility.Factory<CustomerUseCase>.Destroy();
            CAFU.Core.Utility.Factory<FishingUseCase>.Destroy();
            CAFU.Core.Utility.Factory<SwimmingFishUseCase>.Destroy();
            CAFU.Core.Utility.Factory<ScoreUseCase>.Destroy();
            CAFU.Core.Utility.Factory<TutorialUseCase>.Destroy();
        }

        /// <summary>
        /// Runs base initialization first, then fills every use-case property. The two banner
        /// properties come from separate Create calls.
        /// </summary>
        public class Factory : DefaultPresenterFactory<TitlePresenter>
        {
            protected override void Initialize(TitlePresenter instance)
            {
                base.Initialize(instance);

                instance.TimelineUseCase =
                    new TimelineUseCase<Title, TimelineEntity.Title>.Factory().Create();
                instance.MusicUseCase =
                    new MusicUseCase<MusicName>.Factory().Create();
                instance.AdvertiseUseCase =
                    new TitleAdvertiseUseCase.Factory().Create();
                instance.BannerUseCase =
                    new BannerUseCase.Factory().Create();
                instance.RoutingUseCase =
                    new RoutingUseCase.Factory().Create();
                instance.TransitionUseCase =
                    new TransitionUseCase.Factory().Create();
                instance.PavilionLoaderUseCase =
                    new PavilionLoaderUseCase.Factory().Create();
                instance.BannerMovieAdvertiseUseCase =
                    new BannerMovieAdvertiseUseCase.Factory().Create();
                instance.BannerMovieUseCase =
                    new BannerUseCase.Factory().Create();
            }
        }
    }
}
