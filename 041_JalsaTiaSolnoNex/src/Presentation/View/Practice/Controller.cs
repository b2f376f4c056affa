/*
 * The practice screen's controller. On start it logs a screen view and plays Morning music through
 * the presenter. As its last step it activates the shared EventActivator singleton.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Utility;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UnityEngine;
using UnityModule;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.SolnoNex.Presentation.View.Practice
{
    public class Controller : Controller<Controller, PracticePresenter, PracticePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            // ログ送信
            FirebaseAnalytics.Instance.LogEventShow("practice");

            // BGM再生
            this.GetPresenter().PlayMusic(MusicName.Morning, true, true);

            // イベント登録を許可
            Singleton<EventActivator>.Instance.Activate();
        }
    }
}
