/*
 * Starts the GameScore scene: it logs the screen view, starts the main music, registers the
 * advertise actions and then asks the presenter to grade the result. Grading runs last, after the
 * banner, replay and finish handlers are registered.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Utility;
using UnityEngine;
using UnityEngine.UI;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>;

namespace JalsaTia.Brinenex.Presentation.View.GameScore
{
    /// <summary>
    /// GameScore 画面 Controller
    /// </summary>
    public class Controller : Controller<Controller, GameScorePresenter, GameScorePresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            
            // Here the word type comes from GetSelectedWordType rather than from a word model, as
            // the other scenes do.
            FirebaseAnalytics.Instance.LogEventShow("game_score", 
                this.GetPresenter().GetSelectedPackType(), this.GetPresenter().GetSelectedWordType());

            this.GetPresenter().PlayMusic(MusicName.Main, true, true);
            
            // The banner, replay and finish actions are all routed through the presenter under the
            // brinenex_finish placement.
            this.GetPresenter().RegisterAdvertiseAction("brinenex_finish",
                this.GetPresenter().OnClickButtonBanner, this.GetPresenter().OnClickButtonReplay, this.GetPresenter().OnClickButtonEnd,
                "brinenex",
                "game_score");
            
            this.GetPresenter().Grade();
        }
    }
}
