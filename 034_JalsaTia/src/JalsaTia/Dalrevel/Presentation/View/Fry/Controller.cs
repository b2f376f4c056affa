/*
 * Starts the fry scene by logging its view and calling StartScene on the presenter. It also gives
 * views in this namespace a GetPresenter shortcut to that presenter.
 */
using JalsaTia.Dalrevel.Application.Enumerate;
using UnityEngine;
using CAFU.Core.Extension;
using CAFU.Core.Presentation.View;
using CAFU.Core.UI;
using CAFU.Point.Domain.Service;
using CAFU.Routing.Presentation.Presenter;
using CAFU.Stopwatch.Domain.Service;
using CAFU.Stopwatch.Presentation.Presenter;
using CAFU.Stopwatch.Presentation.View;
using ExtraLinq;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Presentation.View;
using JalsaTia.Dalrevel.Application.Define;
using JalsaTia.Dalrevel.Application.Enumerate.StopwatchTag;
using JalsaTia.Dalrevel.Data.Entity;
using JalsaTia.Dalrevel.Presentation.Presenter;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using JalsaTia.Dalrevel.Presentation.View.Component;
using UniRx;

namespace JalsaTia.Dalrevel.Presentation.View.Fry
{
    public class Controller : Controller<Controller, FryPresenter, FryPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            // The scene view is logged once, when the controller starts and before the scene
            // itself starts.
            FirebaseAnalytics<Application.FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().GetAnalyticsSceneName());
            this.GetPresenter().StartScene();
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// Fry views such as Lamp, Master, NumberArea and BatDropArea get the presenter through
        /// this; the view argument is unused.
        /// </summary>
        public static FryPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
