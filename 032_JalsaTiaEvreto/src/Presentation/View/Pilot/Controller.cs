/*
 * Starts the pilot scene. It disables multi-touch, deactivates the shared event activator, logs
 * the screen view, starts the flight music and hands control to the presenter. The extension gives
 * views in this namespace that presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;
using UnityEngine;
using UnityModule;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Application.Enumerate;
using FirebaseAnalytics = JalsaTia.Evreto.Utility.FirebaseAnalytics;

namespace JalsaTia.Evreto.Presentation.View.Pilot
{
    public class Controller : Controller<Controller, PilotPresenter, PilotPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            UnityEngine.Input.multiTouchEnabled = false;
            // The shared EventActivator starts this scene deactivated; Marker also deactivates it
            // after a correct tap.
            Singleton<EventActivator>.Instance.Deactivate();
            FirebaseAnalytics.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);
            this.GetPresenter().PlayMusic(MusicName.Flight, true, true);
            this.GetPresenter().StartScene();
        }
    }

    public static class ViewExtension
    {
        public static PilotPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
