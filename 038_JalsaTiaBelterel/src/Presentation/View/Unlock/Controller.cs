/*
 * Scene entry point for Unlock, binding views to UnlockPresenter: awake turns off multi-touch;
 * start logs a show event, deactivates EventActivator, then starts the presenter's scene.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Belterel.Presentation.View.Unlock
{
    /// <summary>
    /// Also the singleton that the Unlock ViewExtension reads to hand the presenter to every view.
    /// </summary>
    public class Controller : Controller<Controller, UnlockPresenter, UnlockPresenter.Factory>
    {
        /// <summary>
        /// 変数やフレームワーク周りの初期化
        /// </summary>
        protected override void OnAwake()
        {
            base.OnAwake();
            
            // マルチタッチを無効
            Input.multiTouchEnabled = false;
        }
        
        /// <summary>
        /// シーンが始まったと<see cref="CAFU.Core.Presentation.Presenter.IPresenter"/>に通知
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            // Deactivation happens before StartScene, so the scene starts with the activator off.
            EventActivator.Instance.Deactivate();
            
            this.GetPresenter().StartScene();
        }
    }
}
