/*
 * Drives the eating scene. After the base start it logs the scene view, starts the scene and loops
 * the title music through the presenter. It then calls Activate on the EventActivator singleton
 * whenever the presenter reports that eating is finished. It also registers the finish
 * advertisement, whose replay and finish buttons lead back to the presenter's ReplayGame and
 * NextScene, and it turns off multi-touch last.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.AssetBundle;
using UnityModule;
using UniRx;
using JalsaTia.Common.Advertise;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Projects;
using JalsaTia.Common.Projects.Presentation.Presenter;
using System.Runtime.CompilerServices;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Utility;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Eat
{
    public class Controller : Controller<Controller, EatPresenter, EatPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().StartScene();

            this.GetPresenter().PlayMusic(MusicName.Title, isLoop:true);

            // AddTo(this) ties the subscription to this component, so it is disposed when the
            // GameObject is destroyed.
            this.GetPresenter()
                .OnFinishEatAsObservable
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                }).AddTo(this);

            InitializeAdvertisement();

            Input.multiTouchEnabled = false;
        }

        void InitializeAdvertisement()
        {
            // The banner click handler is empty, so only the replay and finish buttons change what
            // happens next in the scene.
            this.GetPresenter().RegisterAdvertiseAction(
                "velnedex_finish",
                onBannerClick: () =>
                {
                },
                onButtonReplayClick: () =>
                {
                    this.GetPresenter().ReplayGame();
                },
                onButtonFinishClick: () =>
                {
                    this.GetPresenter().NextScene();
                },
                pavilionName: FirebaseAnalytics.Instance.GetPavilionName(),
                triggerName: "finish"
            );
        }
    }
}
