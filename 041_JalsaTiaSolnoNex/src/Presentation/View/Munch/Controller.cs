/*
 * Drives the munch result scene. On start it logs the screen view and the star summary as an
 * evaluation, plays the Lorvora music, and registers the "solnonex_finish" advertise action with
 * replay and finish handlers. It then hooks the ShowStarsPost timeline. When its behaviour plays,
 * the result voice is played after a delay. When it stops, the finish advertise scene is loaded.
 * The extension gives views here the MunchPresenter through the controller singleton.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using System;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.SolnoNex.Data.Entity;

namespace JalsaTia.SolnoNex.Presentation.View.Munch {

	/// <summary>
	/// スタプレ画面のController
	/// </summary>
	public partial class Controller : CAFU.Core.Presentation.View.Controller<Controller, MunchPresenter, MunchPresenter.Factory> {

        /// <summary>
        /// Seconds between the ShowStarsPost behaviour starting and the result voice playing.
        /// </summary>
        const float DELAY_PLAY_RESULT_VOICE = 1.5f;

        protected override void OnStart() {
			base.OnStart();

            FirebaseAnalytics<JalsaTia.SolnoNex.Utility.FirebaseAnalytics>.Instance.LogEventShow("munch");
            // The star summary is cast to long for the evaluation event.
            FirebaseAnalytics<JalsaTia.SolnoNex.Utility.FirebaseAnalytics>.Instance.LogEventEvaluation("munch", (long)this.GetPresenter().GetStarSummary());

            this.GetPresenter().PlayMusic(MusicName.Lorvora, true, true);

            this.GetPresenter().RegisterAdvertiseAction("solnonex_finish", OnAdvertiseAction, this.GetPresenter().OnButtonReplayClick, this.GetPresenter().OnButtonFinishClick, FirebaseAnalytics<JalsaTia.SolnoNex.Utility.FirebaseAnalytics>.Instance.GetPavilionName(), "munch");

            this.GetPresenter().GetPlayableDirector<TimelineName.Munch, TimelineEntity.Munch>(TimelineName.Munch.ShowStarsPost)
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ => {
                    // The clip is set each time before PlayDelayed, so the voice follows the
                    // presenter's current result.
                    GetComponent<AudioSource>().clip = this.GetPresenter().GetResultVoice();
                    GetComponent<AudioSource>().PlayDelayed(DELAY_PLAY_RESULT_VOICE);
                });
			// Loading the finish advertise scene waits for ShowStarsPost to stop, so the star
			// sequence plays out first.
			this.GetPresenter().GetPlayableDirector<TimelineName.Munch, TimelineEntity.Munch>(TimelineName.Munch.ShowStarsPost)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => {
                    this.GetPresenter().LoadFinishAdvertiseScene();
                });
		}

	}

	/// <summary>
	/// スター画面のViewの拡張メソッド集
	/// </summary>
	public static class ViewExtension {

        /// <summary>
        /// Presenterを取得する
        /// </summary>
        /// <param name="view">View</param>
        /// <returns>MunchPresenter</returns>
        public static MunchPresenter GetPresenter(this IView view) {
			return Controller.Instance.Presenter;
		}

	}

}
