/*
 * Payment scene controller. It disables multi-touch on awake. On start it logs a scene-show event
 * and then starts the scene through the presenter. ViewExtension lets every view in this namespace
 * fetch the PaymentPresenter from the Controller singleton, whatever view it is called on.
 */
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Life.Presentation.Presenter;
using CAFU.Routing.Domain.Model;
using CAFU.Core.Domain.Model;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Application;

using JalsaTia.Life.Application.Enumerate;

using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Life.Presentation.View.Payment
{
    public class Controller : Controller<Payment.Controller, PaymentPresenter, PaymentPresenter.Factory> 
    {
        protected override void OnAwake() 
        {
            base.OnAwake();
            UnityEngine.Input.multiTouchEnabled = false;
        }

        protected override void OnStart() 
        {
            base.OnStart();
            Application.FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().StartScene();
        }
    }

    public static class ViewExtension
    {
        public static PaymentPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
