/*
 * Parent scene external link button: a throttled pointer down waits for one tap. On iPhone that
 * tap opens the parental gate with the link opener as its callback. On other platforms it logs the
 * tap and opens the link directly.
 */
using JalsaTia.Galrodex.Utility;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace Presentation.View.TitleParent {
    /// <summary>
    /// タイトルの外部リンクビューのボタンクラス
    /// </summary>
    public class ButtonExternalLink : UIBehaviour, IButtonView {
        protected override void Start() {
            base.Start();
            this.RegisterEventActivationHandler();
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .SelectMany(_ => this.TapAsObservable(true, false).Take(1))
                .Subscribe(_ => {
                    // iPhoneでは親ゲートを挟む
                    if (Application.platform == RuntimePlatform.IPhonePlayer) {
                        // The tap analytics event is logged only on the non-iPhone path below.
                        this.GetPresenter().OpenParentalGate(this.GetPresenter().OpenExternalLinkURL, () => { }, FirebaseAnalytics.Instance.GetPavilionName(), "title_parent");
                    } else {
                        FirebaseAnalytics.Instance.LogEventTap("title_parent", "external_link");
                        this.GetPresenter().OpenExternalLinkURL();
                    }
                })
                .AddTo(this);
        }
    }
}
