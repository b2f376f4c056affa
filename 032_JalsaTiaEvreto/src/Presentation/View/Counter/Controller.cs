/*
 * Scene controller for the counter scene, binding Controller to CounterPresenter through its
 * factory.
 */
using CAFU.Core.Common;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;
using UnityEngine;

namespace JalsaTia.Evreto.Presentation.View.Counter
{
    /// <summary>
    /// コントローラ
    /// </summary>
    public class Controller : Controller<Controller, CounterPresenter, CounterPresenter.Factory>
    {
        protected override void OnAwake()
        {
            base.OnAwake();
            // Input.multiTouchEnabled is global, so this limits the whole app to one reported
            // touch.
            Input.multiTouchEnabled = false;
        }


        protected override void OnStart()
        {
            base.OnStart();
            // The show event is logged before StartScene runs.
            FirebaseAnalytics<Evreto.Utility.FirebaseAnalytics>.Instance
            .LogEventShow(
                sceneName: this.GetPresenter().AnalyticsSceneName
            );
            this.GetPresenter().StartScene();
        }
    }
}
