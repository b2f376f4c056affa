/*
 * Starts the GameReview scene: it reactivates input through EventActivator, logs the screen view
 * with the selected pack and word type, and starts the main music.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Utility;
using UnityEngine;
using UnityEngine.UI;
using UnityModule;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>;

namespace JalsaTia.Brinenex.Presentation.View.GameReview
{
    /// <summary>
    /// GameReview 画面 Controller
    /// </summary>
    public class Controller : Controller<Controller, GameReviewPresenter, GameReviewPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            
            EventActivator.Instance.Activate();

            // The word type comes from SelectedWord(), the same source the review views use for
            // sprite and voice.
            FirebaseAnalytics.Instance.LogEventShow("game_review", 
                this.GetPresenter().GetSelectedPackType(), this.GetPresenter().SelectedWord().Type);

            this.GetPresenter().PlayMusic(MusicName.Main, true, true);
        }
    }
}
