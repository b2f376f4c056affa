/*
 * Scene controller for the trophy screen. After base start-up it logs a show event with the play
 * count, starts the main music, plays the presenter's movie, and registers the banner, replay and
 * end handlers as advertise actions under the trophy label.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.View.RewardTrophy

{
    public class Controller : Controller<Controller, RewardTrophyPresenter, RewardTrophyPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventShow("reward_seal_trophy", this.GetPresenter().GetPlayCount());
            this.GetPresenter().PlayMusic(MusicName.Main);
            this.GetPresenter().PlayMovie();
            this.GetPresenter().RegisterAdvertiseAction("brinenex_finish", this.GetPresenter().OnClickButtonBanner, this.GetPresenter().OnClickButtonReplay, this.GetPresenter().OnClickButtonEnd, "brinenex", "reward_trophy");
        }
    }
}
