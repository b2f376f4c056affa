/*
 * Presenter for the title screen; its factory fills it with transition, music, routing, pavilion
 * loader, timeline, banner and advertise use cases, and its methods forward to them. Routing adds
 * the Title_Parent scene on top of the scenes already open and reports whether it or the
 * Common_TitleAdvertise scene is loaded, and EnableEscapeKey returns false while either one is up.
 * LoadJalsaTiaScene stops the music before handing off to the pavilion loader, and PlayTimeline
 * restarts a title timeline with an optional callback for when it stops. The use-case properties
 * stay null until Factory.Initialize runs, so the presenter has to come from its factory.
 */
using System;
using UnityEngine.SceneManagement;
using UniRx;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Routing.Domain.Service;
using CAFU.Core.Utility;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Service;
using JalsaTia.Norterel.Presentation.Presenter;
using JalsaTia.Norterel.Data.Entity;
using UnityEngine.Playables;
using UniRx.Triggers;
using CAFU.Routing.Domain.Model;
using JalsaTia.Norterel.Application;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.Service;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.PavilionLoader.Domain.Service;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.Service;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using CAFU.Timer.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;

namespace JalsaTia.Norterel.Presentation.Presenter
{
    public class TitlePresenter : IButtonTransitionPresenter, IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Title, TimelineEntity.Title>, ITitleAdvertiseLoadablePresenter, IAnalyticsPresenter, IParentalGateControllablePresenter
    {
        // ButtonTransitionPresenter
        public TransitionUseCase TransitionUseCase { get; set; }

        // 遷移
        public IRoutingUseCase RoutingUseCase { get; set; }

        // MusicPresenter
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        /// Private, so only the nested factory sets it; LoadJalsaTiaScene is the only shown user.
        /// </summary>
        private IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }

        // TimelinePresenter
        public ITimelineUseCase<TimelineName.Title, TimelineEntity.Title> TimelineUseCase { get; private set; }

        // TitleAdvertisePresenter
        public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }
        public IBannerUseCase BannerUseCase { get; private set; }

        // AnalyticsPresenter
        public string AnalyticsSceneName { get { return "title"; } }

        /// <summary>
        /// Additive mode opens Title_Parent alongside the scenes already loaded instead of
        /// replacing them. LoadedTitleParentScene checks for the same fully qualified name.
        /// </summary>
        public void LoadTitleParentScene()
        {
            RoutingUseCase.LoadScene(SceneName.Title_Parent.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
        }

        bool LoadedTitleParentScene()
        {
            return RoutingUseCase.HasLoaded(SceneName.Title_Parent.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Uses the raw scene name rather than a SceneName value, so the string has to match the
        /// loaded scene's name exactly.
        /// </summary>
        bool LoadedTitleAdvertiseScene()
        {
            return RoutingUseCase.HasLoaded("Common_TitleAdvertise");
        }

        public void LoadJalsaTiaScene()
        {
            // sound fade out
            this.StopMusic<MusicName>();

            PavilionLoaderUseCase.Load(ProjectName.JalsaTia);
        }

        public void PlayTimeline(TimelineName.Title timeline, Action action = null)
        {
            var director = this.GetPlayableDirector(timeline);
            // The lambda captures action. When action is null, the Where filter drops every stop
            // notification, so callers may leave it out.
            director.OnBehaviourStopAsObservable()
                .Where(_ => action != null)
                .Subscribe(_ => {
                    action();
                });
            
            // restart timeline
            director.Stop();
            director.Play();
        }

        /// <summary>
        /// Returns false when either overlay scene is loaded. For example, with Title_Parent open
        /// and Common_TitleAdvertise closed, the OR is true and the result is false.
        /// </summary>
        public bool EnableEscapeKey()
        {
            return !(
                LoadedTitleParentScene() ||
                LoadedTitleAdvertiseScene()
            );
        }

        /// <summary>
        /// AsUnitObservable discards the unload payload, so subscribers learn only that
        /// Common_Dialog was unloaded.
        /// </summary>
        public IObservable<Unit> OnUnloadCommonDialogSceneAsObservable()
        {
            return RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
        }

        // Factory
        public new class Factory : DefaultPresenterFactory<TitlePresenter>
        {
            /// <summary>
            /// Because the factory is nested, it can assign the properties with private setters.
            /// base.Initialize runs first, then each use-case slot is filled from its own factory.
            /// </summary>
            protected override void Initialize(TitlePresenter instance)
            {
                base.Initialize(instance);

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Title, TimelineEntity.Title>.Factory().Create();
                instance.BannerUseCase = new BannerUseCase.Factory().Create();
                instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();
            }
        }
    }
}
