/*
 * Sets up the store scene. Multi-touch is turned off on awake. On start, the scene's show event is
 * logged before the presenter starts the scene. Unlike the stamp and subject controllers, this one
 * does not activate the EventActivator.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Life.Application;
using JalsaTia.Life.Presentation.Presenter;
using UnityEngine;
using LifeFirebaseAnalytics = JalsaTia.Life.Application.FirebaseAnalytics;

namespace JalsaTia.Life.Presentation.View.Store
{
    public class Controller : Controller<Controller, StorePresenter, StorePresenter.Factory>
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
        }
    }
}
