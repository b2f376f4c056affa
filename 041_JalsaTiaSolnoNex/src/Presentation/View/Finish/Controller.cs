/*
 * Drives the finish scene: on start it activates the shared event activator, logs a "finish"
 * screen view to analytics and stops the music through the presenter. The extension method gives
 * views in this namespace that presenter through the controller singleton.
 */
using UnityModule;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace JalsaTia.SolnoNex.Presentation.View.Finish {
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, FinishPresenter, FinishPresenter.Factory> {

        protected override void OnStart() {
            base.OnStart();
            
            Singleton<EventActivator>.Instance.Activate();

            FirebaseAnalytics<JalsaTia.SolnoNex.Utility.FirebaseAnalytics>.Instance.LogEventShow("finish");

            this.GetPresenter().StopMusic();
        }

    }

    public static class ViewExtension {

        public static FinishPresenter GetPresenter(this IView view) {
            // Resolves through the controller's static Instance; the view argument itself is not
            // used.
            return Controller.Instance.Presenter;
        }

    }

}
