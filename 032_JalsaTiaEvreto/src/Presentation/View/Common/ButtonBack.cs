/*
 * Back button that reacts to a tap or the Escape key. The first accepted press clears the
 * presenter's ButtonBackEnabled flag. It then waits for the first value of TapAsObservable, logs
 * an analytics tap and calls the presenter's back handler. Take(1) means this instance fires at
 * most once.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Evreto.Presentation.Presenter.Common;
using JalsaTia.Evreto.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.Common
{
    /// <summary>
    /// 戻るボタン
    /// </summary>
    public class ButtonBack : UIBehaviour, IButtonView
    {
        // ----------------------------
        // 初期化
        // ----------------------------

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(includeChildren: true);
            this.StartObservingTapButton();
        }

        // ----------------------------
        // 監視
        // ----------------------------

        private void StartObservingTapButton()
        {
            var presenter = this.GetPresenter<IBackButtonPresenter>();

            // Where runs before Do, so the presenter's flag acts as a gate. Once the first press
            // sets it to false, later presses are filtered out until something sets the flag back
            // to true.
            this.OnTapOrEscapeAsObservable()
                .Where(_ => presenter.ButtonBackEnabled)
                .Do(_ => presenter.ButtonBackEnabled = false)
                .Take(1)
                .SelectMany(isTap => this.TapAsObservable().Take(1).Select(_ => isTap))
                .Subscribe(isTap => {
                    // isTap is true for a pointer press and false for Escape, and it selects the
                    // item name that is logged.
                    FirebaseAnalytics<Evreto.Utility.FirebaseAnalytics>.Instance.LogEventTap(
                        sceneName: presenter.AnalyticsSceneName,
                        item: isTap ? "back" : "back_android"
                    );
                    presenter.OnTapButtonBack();
                })
                .AddTo(this);
        }
    }
}
