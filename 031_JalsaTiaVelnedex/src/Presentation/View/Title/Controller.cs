/*
 * Runs the title screen's startup: it logs a screen-show event, turns input off through the shared
 * EventActivator and starts the looping title music. Input comes back on when the Show timeline's
 * behaviour stops or when the presenter reports that the title parent scene was unloaded. It then
 * registers and loads the title advertisement through the presenter. Buttons in this namespace
 * reach the same presenter through ViewExtension.GetPresenter.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Velnedex.Presentation.View.Title
{
    /// <summary>トップ画面のControllerクラス</summary>
    public class Controller : Controller<Controller, TitlePresenter, TitlePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Utility.FirebaseAnalytics.Instance.LogEventShow(
                sceneName: this.GetPresenter().AnalyticsSceneName
            );

            // Input stays off until one of the two subscriptions below turns it back on.
            Singleton<EventActivator>.Instance.Deactivate();
            this.GetPresenter().PlayMusic(MusicName.Title, true);

            // Take(1) reacts only to the first stop of the Show timeline, so later stops don't
            // reactivate input through this path.
            this
                .Presenter
                .GetPlayableDirector<Domain.Enumerates.Common.TimelineName.Title, Data.Entity.Common.TimelineEntity.Title>(
                    Domain.Enumerates.Common.TimelineName.Title.Show
                )
                .OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                })
                .AddTo(this);

            // This path isn't limited to one event: each unload of the title parent scene
            // reactivates input, so the title is usable again after returning from that scene.
            this
                .Presenter
                .OnUnloadTitleParentSceneAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                })
                .AddTo(this);

            this.InitializeAdvertisement();
            this.GetPresenter().LoadAdvertise();
        }

        /// <summary>
        /// Registers the banner placement with its placement code, an empty click handler and the
        /// analytics pavilion and trigger names, then requests an ad load.
        /// </summary>
        private void InitializeAdvertisement()
        {
            this.GetPresenter().RegisterAdvertiseAction(
                placeCode: "velnedex_title",
                onBannerClick: () =>
                {
                },
                pavilionName: Utility.FirebaseAnalytics.Instance.GetPavilionName(),
                triggerName: "title"
            );

            this.GetPresenter().LoadAdvertise();
        }

    }
}
