/*
 * External link button on the parent page: pointer downs are throttled to one per second, and each
 * accepted press waits for one tap. On iOS the tap opens a parental gate whose success callback
 * opens the link; on other platforms it logs an analytics tap and opens the link directly.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Obdara.Application;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Obdara.Presentation.View.TitleParent
{
    public class ButtonExternalLink : UIBehaviour, IButtonView
    {
        #region unity
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);

            // ボタンが押されたら親ゲートを開く
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(Constants.DURATION_SECONDS_ACTIVATE_BUTTON))
                .SelectMany(_ => this.TapAsObservable(true, false).Take(1))
                .Subscribe(_ =>
                {
                    // iOSかどうかによって離れて分岐させる
                    if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        // iOSは親ゲートを挟んでからブラウザ遷移
                        this.GetPresenter().OpenParentalGate(() => { this.GetPresenter().OpenExternalLinkURL(); }, () => { },
                                                             FirebaseAnalytics.Instance.GetPavilionName(),
                                                             "title_parent");
                    }
                    else
                    {
                        // iOS以外は直接ブラウザ遷移
                        // Firebase Analytics
                        FirebaseAnalytics.Instance.LogEventTap("title_parent", "external_link");
                        
                        // Only this branch logs external_link itself; on iOS, OpenParentalGate
                        // receives the pavilion name and title_parent, and its second callback is
                        // empty.
                        this.GetPresenter().OpenExternalLinkURL();
                    }
                })
                .AddTo(this);
        }
        #endregion
    }
}
