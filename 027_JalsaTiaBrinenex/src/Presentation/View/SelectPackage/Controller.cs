/*
 * Scene controller for the package selection screen. After base start-up it activates the shared
 * event activator, logs a show event, starts the main music and plays the waiting movie.
 */
using CAFU.Core.Presentation.View;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.View.SelectPackage

{
    public class Controller : Controller<Controller, SelectPackagePresenter, SelectPackagePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            Singleton<EventActivator>.Instance.Activate();
            FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventShow("select_package");
            this.GetPresenter().PlayMusic(MusicName.Main);
            this.GetPresenter().PlayWaitMovie();
        }
    }
}
