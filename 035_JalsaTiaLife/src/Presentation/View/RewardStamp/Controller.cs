/*
 * Scene controller for the reward stamp screen, bound to RewardStampPresenter. On awake it turns
 * off multi-touch. On start it logs a show event with the presenter's analytics scene name, then
 * tells the presenter to start the scene.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Life.Application;
using JalsaTia.Life.Presentation.Presenter;
using UnityEngine;

namespace JalsaTia.Life.Presentation.View.RewardStamp
{
    public class Controller : Controller<Controller, RewardStampPresenter, RewardStampPresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().StartScene();
        }
    }
}
