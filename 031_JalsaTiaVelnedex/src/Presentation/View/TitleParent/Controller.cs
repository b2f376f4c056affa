/*
 * Starts the title parent scene by logging a screen-show event, turning the shared EventActivator
 * on and disabling multi-touch so that only one touch is handled at a time.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Velnedex.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Velnedex.Presentation.View.TitleParent
{
    using FirebaseAnalytics = JalsaTia.Velnedex.Utility.FirebaseAnalytics;

    /// <summary>タイトル親シーンのControllerクラス</summary>
    public class Controller : Controller<Controller, TitleParentPresenter, TitleParentPresenter.Factory>
    {
        /// <summary>Start</summary>
        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow(
                sceneName: this.GetPresenter().AnalyticsSceneName
            );

            Singleton<UnityModule.EventActivator>.Instance.Activate();
            // multiTouchEnabled is a global Unity setting, so it stays false after this scene
            // until something sets it again.
            Input.multiTouchEnabled = false;
        }
    }
}
