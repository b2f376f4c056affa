/*
 * Follows the same flow as the how-to-play icon: each pointer-down waits for one tap with sound,
 * logs the how_to_use tap with the game mode, then calls the presenter's handler.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Brinenex.Presentation.View.Record {
    public class IconHowToUse : UIBehaviour, IButtonView {
        protected override void Start() {
            base.Start();

            this.RegisterEventActivationHandler();

            // Take(1) limits each press to a single tap, and with no throttle, presses do not
            // block one another.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(withSound: true).Take(1))
                .Subscribe(_ => {
                    // Analyticsログの送信
                    FirebaseAnalytics.Instance.LogEventTap("record", "how_to_use", this.GetPresenter().GetCurrentGameMode());

                    this.GetPresenter().OnClickIconHowToUse();
                });
        }
    }
}
