/*
 * Scene controller for the introduction. On awake it turns off multi-touch. On start it logs a
 * show event under the presenter's analytics scene name, activates the EventActivator singleton,
 * and starts the scene through the introduction presenter.
 */
namespace JalsaTia.Torralia.Presentation.View.Introduction
{
    using CAFU.Core.Presentation.View;
    using CAFU.Routing;
    using JalsaTia.Common.FirebaseAnalytics.Utility;
    using JalsaTia.Torralia.Application;
    using JalsaTia.Torralia.Presentation.View.Common.Controls;
    using JalsaTia.Torralia.Presentation.Presenter;
    using UniRx;
    using UnityEngine;
    using UnityModule;

    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, IntroductionPresenter, IntroductionPresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();
            //マルチタップを無効にする
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();

            //firebase analytics
            FirebaseAnalytics<JalsaTia.Torralia.Application.FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);

            // Activation runs before StartScene, so it is already in place when the scene starts.
            Singleton<EventActivator>.Instance.Activate();

            //シーンスタート
            this.GetPresenter().StartScene();
        }
    }
}
