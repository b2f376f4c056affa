/*
 * Scene controller for the book-package screen. On start it logs a show event, activates the
 * EventActivator singleton and plays the main music. ViewExtension lets views reach its presenter.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Utility;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.BookPackage
{
    public class Controller : Controller<Controller, BookPackagePresenter, BookPackagePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            FirebaseAnalytics.Instance.LogEventShow("book_package");

            Singleton<EventActivator>.Instance.Activate();
            this.GetPresenter().PlayMusic(MusicName.Main);
        }
    }

    public static class ViewExtension
    {
        public static BookPackagePresenter GetPresenter(this IView view)
        {
            // The view argument is ignored: every caller gets the presenter of the single
            // Controller.Instance, so that instance must exist before any view calls this.
            return Controller.Instance.Presenter;
        }
    }
}
