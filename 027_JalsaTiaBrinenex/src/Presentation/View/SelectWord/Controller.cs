/*
 * Scene controller for word selection. After base start-up it logs a show event with the selected
 * pack type, activates the shared event activator and starts the main music.
 */
using CAFU.Core.Presentation.View;
using UnityModule;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;

namespace JalsaTia.Brinenex.Presentation.View.SelectWord

{
    public class Controller : Controller<Controller, SelectWordPresenter, SelectWordPresenter.Factory>
    {
        protected override void OnStart()
        {
    	    base.OnStart();
            FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventShow("select_word", this.GetPresenter().GetSelectedPackType());
            Singleton<EventActivator>.Instance.Activate();
            this.GetPresenter().PlayMusic(MusicName.Main);
        }
    }
}
