/*
 * Starts the book-word screen: after base setup it logs a show event with the selected pack's
 * type, activates the shared EventActivator and starts the main music. ViewExtension reaches the
 * presenter through this controller's Instance.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Presentation.Presenter;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace Presentation.View.BookWord
{
    public class Controller : Controller<Controller, BookWordPresenter, BookWordPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventShow("book_word", this.GetPresenter().GetSelectedPackModel().Type);
            Singleton<EventActivator>.Instance.Activate();

            this.GetPresenter().PlayMusic(MusicName.Main, true, true);
        }
    }
}
