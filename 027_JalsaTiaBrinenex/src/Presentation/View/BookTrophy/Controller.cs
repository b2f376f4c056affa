/*
 * Start-up for the trophy book scene: after the base OnStart it activates the shared
 * EventActivator, logs the book_trophy show event and has the presenter play the main music.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Utility;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.BookTrophy
{
    public class Controller : Controller<Controller, BookTrophyPresenter, BookTrophyPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            Singleton<EventActivator>.Instance.Activate();

            // トロフィー表示 イベント
            FirebaseAnalytics.Instance.LogEventShow(sceneName: "book_trophy");

            // BGMを鳴らす 
            this.Presenter.PlayMusic(MusicName.Main);
        }
    }
}
