/*
 * Play button on the menu. The first press plays its sound, and once the tap completes it logs
 * start_fishing and plays the DeterminateFishing timeline.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;
using UnityModule;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Elnotra.Presentation.View.Menu {
    public class ButtonPlay : UIBehaviour, IButtonView {
        protected override void Start() {
            base.Start();

            this.RegisterEventActivationHandler();

            // ボタンがクリック(Down - Up)されたとき
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => {
                    // The sound plays on pointer-down, before the tap is confirmed; because of
                    // Take(1), later presses neither sound nor start the timeline.
                    this.GetComponent<AudioSource>().Play();
                    // The wait for a completed tap starts only after that first press.
                    return this.TapAsObservable(false);
                })
                .Subscribe(_ => {
                    FirebaseAnalytics<Elnotra.Utility.FirebaseAnalytics>.Instance.LogEventTap(
                        "menu",
                        "start_fishing");
                    this.GetPresenter().GetPlayableDirector(
                        Domain.Enumerates.TimelineName.Menu.DeterminateFishing)
                        .Play();
                });
        }
    }
}
