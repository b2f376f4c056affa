/*
 * Starts the step finish scene by logging a show event, calling StartScene on the presenter and
 * turning off multi-touch. Unlike the step and topping controllers, it plays no music.
 * ViewExtension gives every IView in this namespace this controller's presenter.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Velnedex.Domain.Enumerates;
using UniRx;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Velnedex.Utility;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.StepFinish
{
    public class Controller : Controller<Controller, StepFinishPresenter, StepFinishPresenter.Factory> 
    {
        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow(Presenter.AnalyticsSceneName);

            Presenter.StartScene();

            Input.multiTouchEnabled = false;
        }
    }

    public static class ViewExtension
    {
        public static StepFinishPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, StepFinishPresenter, StepFinishPresenter.Factory>.Instance.Presenter;
        }
    }
}
