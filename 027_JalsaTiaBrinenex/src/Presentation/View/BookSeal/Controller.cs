/*
 * Start-up for the seal book scene: after the base OnStart it activates the shared EventActivator,
 * logs the book_seal show event and has the presenter play the main music.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Utility;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.BookSeal
{
    public class Controller : Controller<Controller, BookSealPresenter, BookSealPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Singleton<EventActivator>.Instance.Activate();

            FirebaseAnalytics.Instance.LogEventShow(sceneName: "book_seal");

            this.Presenter.PlayMusic(MusicName.Main);
        }
    }
}
