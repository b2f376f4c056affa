/*
 * Scene controller for the card detail screen, which gets its CardDetailPresenter through the
 * generic CAFU Controller base. On awake it turns off multi-touch. On start it logs a show event,
 * starts the scene and activates events, in that order.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Life.Application;
using JalsaTia.Life.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Life.Presentation.View.CardDetail
{
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, CardDetailPresenter, CardDetailPresenter.Factory>
    {

        // ----------------------------------------------------- //
        // Controller methods
        // ----------------------------------------------------- //

        protected override void OnAwake()
        {
            base.OnAwake();

            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);

            this.GetPresenter().StartScene();

            // Activation runs only after StartScene has returned.
            Singleton<EventActivator>.Instance.Activate();
        }
    }
}
