/*
 * Controller for the Handling scene. On start it turns off multi-touch so only one finger drives
 * input, logs a screen-show event, plays the Main music and tells the presenter to start the
 * scene. ViewExtension lets any IView reach the presenter through the singleton
 * Controller.Instance.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Evreto.Utility;
using UnityEngine;

namespace JalsaTia.Evreto.Presentation.View.Handling
{
    public class Controller : Controller<Controller, HandlingPresenter, HandlingPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            Input.multiTouchEnabled = false;
            FirebaseAnalytics<global::JalsaTia.Evreto.Utility.FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().PlayMusic(MusicName.Main, true);
            this.GetPresenter().StartScene();
        }
    }
    
    public static class ViewExtension
    {
        /// <summary>
        /// Every GetPresenter call from views in this namespace resolves through here, so those
        /// views rely on Controller.Instance being set when they run.
        /// </summary>
        public static HandlingPresenter GetPresenter(this IView view)
        => Controller.Instance.Presenter;
    }
}
