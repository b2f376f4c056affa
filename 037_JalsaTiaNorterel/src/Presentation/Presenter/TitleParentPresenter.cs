/*
 * Runs the parent-facing title overlay scene. OpenExternalLinkURL opens a fixed external page
 * through Unity. UnLoadScene plays the Hide timeline, and when it stops, EventActivator is
 * activated and the Title_Parent scene is unloaded. The nested factory creates the routing and
 * timeline use cases used for this.
 */
using UniRx;
using UnityModule;
using CAFU.Core.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Domain.UseCase;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Data.Entity;
using JalsaTia.Norterel.Utility;
using UnityEngine;

namespace JalsaTia.Norterel.Presentation.Presenter
{
    public class TitleParentPresenter : ITimelinePresenter<TimelineName.TitleParent, TimelineEntity.TitleParent>,
                                        IAnalyticsPresenter,
                                        IParentalGateControllablePresenter
    {
        /// <summary>
        /// Opened by OpenExternalLinkURL through UnityEngine.Application.OpenURL.
        /// </summary>
        const string EXTERNAL_LINK_URL = "https://sponsor-site.example/";

        public TitleParentPresenter()
        {
        }

        public class Factory : DefaultPresenterFactory<TitleParentPresenter>
        {
            protected override void Initialize(TitleParentPresenter instance)
            {
                base.Initialize(instance);

                // UseCase
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.TitleParent, TimelineEntity.TitleParent>.Factory().Create();
            }
        }

        public ITimelineUseCase<TimelineName.TitleParent, TimelineEntity.TitleParent> TimelineUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }

        public void OpenExternalLinkURL()
        {
            UnityEngine.Application.OpenURL(EXTERNAL_LINK_URL);
        }

        /// <summary>
        /// Subscribing before Stop and Play lets the end of this run be seen; First() ends the
        /// subscription after that one stop, so the unload is requested only once per call.
        /// </summary>
        public void UnLoadScene()
        {
            var playableDirector = this.GetPlayableDirector(TimelineName.TitleParent.Hide);
            playableDirector.OnBehaviourStopAsObservable()
                            .First()
                            .Subscribe(_ =>
            {
                // EventActivator is activated before the unload of this scene is requested.
                Singleton<EventActivator>.Instance.Activate();
                RoutingUseCase.UnloadScene(SceneName.Title_Parent.GetFullQualifiedSceneName());
            });
            playableDirector.Stop();
            playableDirector.Play();
        }

        /// <summary>
        /// Name under which this scene is reported to analytics.
        /// </summary>
        public string AnalyticsSceneName
        {
            get { return "title_parent"; }
        }
    }
}
