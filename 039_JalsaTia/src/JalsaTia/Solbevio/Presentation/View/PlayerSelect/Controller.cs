/*
 * Starts the player-select screen in order: it logs a show event, activates input, starts the
 * title music, has the presenter load, and plays the show timeline.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter.PlayerSelect;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using UniRx;
using CAFU.Timeline.Presentation.Presenter;
using UniRx.Triggers;
using UnityModule;
using UnityEngine;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;

namespace JalsaTia.Solbevio.Presentation.View.PlayerSelect {
    public class Controller : Controller<Controller, PlayerSelectPresenter, PlayerSelectPresenter.Factory> {

       protected override void OnStart() {
            base.OnStart();

            FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow("player_select");

            // Input is switched on here before the show timeline plays; ButtonSelectPlayerCount
            // turns it off again when a count is chosen.
            EventActivator.Instance.Activate();

            this.GetPresenter().PlayMusic(MusicName.Title, true, true);

            this.GetPresenter<PlayerSelectPresenter>().Load();

            var timeline = this.GetPresenter().GetPlayableDirector<TimelineName.PlayerSelect, TimelineEntity.PlayerSelect>(TimelineName.PlayerSelect.Show);

            timeline.Play();
        }
    }
}
