/*
 * Scene controller for the reward seal screen. After base start-up it logs a show event with the
 * presenter's play count, starts the main music, and registers the presenter's banner, replay and
 * end handlers as advertise actions under the reward seal label.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.View.RewardSeal

{
    public class Controller : Controller<Controller, RewardSealPresenter, RewardSealPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();
            FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventShow("reward_seal", this.GetPresenter().GetPlayCount());
            this.GetPresenter().PlayMusic(MusicName.Main);
            this.GetPresenter().RegisterAdvertiseAction("brinenex_finish", this.GetPresenter().OnClickButtonBanner, this.GetPresenter().OnClickButtonReplay, this.GetPresenter().OnClickButtonEnd, "brinenex", "reward_seal");
        }
    }
}
