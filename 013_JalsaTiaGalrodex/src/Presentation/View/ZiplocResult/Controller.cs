/*
 * Scene controller for the ziploc result screen: on start it logs a show event, deactivates input
 * through the shared EventActivator, and plays the main music through its presenter. The
 * ViewExtention lets any view in this namespace reach the controller singleton's
 * ZiplocResultPresenter.
 */
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Presentation.Presenter;
using JalsaTia.Galrodex.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UnityEngine;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Galrodex.Presentation.View.ZiplocResult
{
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, ZiplocResultPresenter, ZiplocResultPresenter.Factory>
    {

        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics.Instance.LogEventShow("ziploc_result");
            Singleton<EventActivator>.Instance.Deactivate();

            this.GetPresenter().PlayMusic(MusicName.Main, true, true);
        }
    }

    public static class ViewExtention
    {

        /// <summary>
        /// Ignores the view passed in and returns the presenter of Controller.Instance.
        /// </summary>
        public static ZiplocResultPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
