/*
 * Sets up the stamp scene. Multi-touch is turned off on awake. On start, the scene's show event is
 * logged, the presenter starts the scene, and the shared EventActivator is activated last, after
 * StartScene has run.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Life.Application;
using JalsaTia.Life.Presentation.Presenter;
using UnityEngine;
using UnityModule;
using LifeFirebaseAnalytics = JalsaTia.Life.Application.FirebaseAnalytics;

namespace JalsaTia.Life.Presentation.View.Stamp
{
    public class Controller : Controller<Controller, StampPresenter, StampPresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics<LifeFirebaseAnalytics>.Instance.LogEventShow(
                this.GetPresenter().AnalyticsSceneName
            );

            this.GetPresenter().StartScene();
            Singleton<EventActivator>.Instance.Activate();
        }
    }
}
