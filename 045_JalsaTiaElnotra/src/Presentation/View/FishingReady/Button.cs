/*
 * Start button on the fishing-ready screen. The first pointer-down turns off event activation. The
 * completed tap then logs a start event and plays the Hide timeline, whose stop the Controller
 * turns into a scene unload.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Core.Presentation.View;
using UnityModule;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using CAFU.Timeline.Presentation.Presenter;

namespace JalsaTia.Elnotra.Presentation.View.FishingReady {
    public class Button : UIBehaviour, IButtonView {
        protected override void Start() {
            base.Start();

            this.RegisterEventActivationHandler();

            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => {
                    // Event activation goes off on the press itself, before the tap completes;
                    // because of Take(1), later presses never reach this point.
                    EventActivator.Instance.Deactivate();

                    return this.TapAsObservable();

                }).Subscribe(_ => {

                    // Logged once per screen at most, since only the first press is taken.
                    FirebaseAnalytics<Elnotra.Utility.FirebaseAnalytics>.Instance.LogEventTap(
                        "fishing_ready",
                        "start" );

                    // クローズ演出再生
                    this.GetPresenter().GetPlayableDirector(
                        TimelineName.FishingReady.Hide)
                        .Play();

                });
        }
    }
}
