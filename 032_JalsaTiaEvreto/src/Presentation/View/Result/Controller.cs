/*
 * Starts the result scene. It disables multi-touch, logs the screen view, starts the main music
 * and starts the presenter. The extension lets views in the Result namespace fetch that presenter
 * from the controller singleton.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Application.Enumerate;
using FirebaseAnalytics = JalsaTia.Evreto.Utility.FirebaseAnalytics;

namespace JalsaTia.Evreto.Presentation.View.Result
{
    public class Controller : Controller<Controller, ResultPresenter, ResultPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            // Multi-touch stays off for the whole scene, so input is single-touch.
            UnityEngine.Input.multiTouchEnabled = false;
            FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().PlayMusic(MusicName.Main, true, true);
            this.GetPresenter().StartScene();
        }
    }

    public static class ViewExtension
    {
        public static ResultPresenter GetPresenter(this IView view)
        {
            // Returns the singleton's presenter regardless of which view asks.
            return Controller.Instance.Presenter;
        }
    }
}
