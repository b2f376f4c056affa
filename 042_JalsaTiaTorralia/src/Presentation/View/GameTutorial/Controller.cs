/*
 * Scene controller for the game tutorial. On awake it turns off multi-touch. On start it logs a
 * show event under the presenter's analytics scene name and then starts the scene through the
 * tutorial presenter. Unlike the game controller, it subscribes to nothing itself.
 */
namespace JalsaTia.Torralia.Presentation.View.GameTutorial
{
    using CAFU.Core.Presentation.View;
    using CAFU.Routing;
    using JalsaTia.Common.FirebaseAnalytics.Utility;
    using JalsaTia.Torralia.Application;
    using JalsaTia.Torralia.Presentation.View.Common.Controls;
    using JalsaTia.Torralia.Presentation.Presenter;
    using UniRx;
    using UnityEngine;

    public class Controller : Controller<Controller, GameTutorialPresenter, GameTutorialPresenter.Factory>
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

            //シーンスタート
            this.GetPresenter().StartScene();
        }
    }
}
