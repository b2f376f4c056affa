/*
 * Scene controller for the reward stamp card screen. It turns off multi-touch on awake. On start
 * it logs a show event tagged with the scene name and the current card's index as text, then
 * starts the scene through the presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Life.Application;
using JalsaTia.Life.Presentation.Presenter;
using UnityEngine;

namespace JalsaTia.Life.Presentation.View.RewardStampCard
{
    public class Controller : Controller<Controller, RewardStampCardPresenter, RewardStampCardPresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName, this.GetPresenter().GetLalapiCard().Index.ToString());
            this.GetPresenter().StartScene();
        }
    }
}
