/*
 * Drives the udon tutorial scene view. On start it turns off multi-touch, activates events, logs a
 * show event under the presenter's scene name, and plays the Show timeline. When the Hide
 * timeline's behaviour stops, the presenter unloads the scene, and AddTo ties that subscription to
 * this component's lifetime. ViewExtension lets any view reach the presenter through the
 * Controller singleton.
 */
using CAFU.Core.Extension;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Service;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Service;
using JalsaTia.Common.Transition.Service;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Presentation.Presenter;
using JalsaTia.PribeTia.Utilty;
using UnityEngine;
using UnityModule;
using UniRx.Async;
using UniRx;
using UniRx.Triggers;
using CAFU.Timeline.Extension;
using System;

using Analytics = JalsaTia.PribeTia.Utilty.FirebaseAnalytics;

namespace JalsaTia.PribeTia.Presentation.View.UdonTutorial
{
    /// <summary>
    /// View
    /// </summary>
    public class Controller : Controller<Controller, UdonTutorialPresenter, UdonTutorialPresenter.Factory>
    {
        #region ライフサイクル
        protected override void OnStart()
        {
            base.OnStart();

            // With multi-touch off, Unity reports only one touch at a time.
            Input.multiTouchEnabled = false;
            EventActivator.Instance.Activate();
            Analytics.Instance.LogEventShow<string>(this.GetPresenter().AnalyticsSceneName);

            // TimelineTrack Hide Done
            this.GetPresenter().GetPlayableDirector(TimelineName.UdonTutorial.Hide)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.GetPresenter()
                        .UnloadScene();
                }).AddTo(this);

            // Show plays only after the Hide subscription is in place, so a Hide stop from this
            // point on is not missed.
            this.GetPresenter().GetPlayableDirector(TimelineName.UdonTutorial.Show).Play();
        }
        #endregion
    }

    /// <summary>
    /// View Extension
    /// </summary>
    public static class ViewExtension
    {
        public static UdonTutorialPresenter GetPresenter(this IView view)
        {
            // The view argument is ignored, so every caller gets the same singleton's presenter.
            return Controller.Instance.Presenter;
        }
    }
}
