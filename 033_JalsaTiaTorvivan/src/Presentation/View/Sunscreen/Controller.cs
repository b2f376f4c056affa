/*
 * Drives the sunscreen scene. On start it logs a show event, activates EventActivator, plays the
 * main music and starts the first Sunscreen timeline. When SpreadOut, which Arm plays once dragged
 * to its limit, stops, it logs a successful result and moves to the game. The chain runs: the
 * first timeline, then PutCreamGuide's PutCreamOn, then the Arm drag, then SpreadOut.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using Extensions;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.Sunscreen
{
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, SunscreenPresenter, SunscreenPresenter.Factory>
    {
        //----------------------------
        // View.Controller<T, U> method
        //----------------------------
        protected override void OnStart() {
            base.OnStart();

            FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventShow("sunscreen");

            EventActivator.Instance.Activate();

            this.GetPresenter().PlayMusic(MusicName.Main);

            this.GetPresenter().GetPlayableDirector(Domain.Enumerates.TimelineName.Sunscreen.ShowBiore).Play();

            // Subscribed at start, before SpreadOut can play, so its stop is never missed.
            this.GetPresenter().GetPlayableDirector(Domain.Enumerates.TimelineName.Sunscreen.SpreadOut).OnBehaviourStopAsObservable().Subscribe(_ =>
            {
                FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventResult("sunscreen", true);
                this.GetPresenter().TransitionToGame();
            }).AddTo(this);
        }
    }
}
