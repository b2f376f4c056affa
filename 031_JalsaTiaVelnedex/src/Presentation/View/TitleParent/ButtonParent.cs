/*
 * Handles the title parent scene's external link button. Pointer presses are throttled to one per
 * second, then wait for the first value of TapAsObservable(true, false). On iPhone, the presenter
 * opens a parental gate that opens the link only when unlocked. On other platforms, the tap is
 * logged as external_link and the link opens directly.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Velnedex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;


namespace JalsaTia.Velnedex.Presentation.View.TitleParent
{
    /// <summary>タイトル親シーンの外部リンクボタンクラス</summary>
    public class ButtonParent : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);
            this
                .OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .SelectMany(_ =>
                {
                    return this.TapAsObservable(true, false).Take(1);
                })
                .Subscribe(_ =>
                {
                    // RuntimePlatform.IPhonePlayer matches iOS device builds, so the editor and
                    // Android take the else branch.
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        // OpenExternalLinkURL is passed as a method group, so it runs only when
                        // the gate is unlocked. This branch logs no external_link tap.
                        this.GetPresenter().OpenParentalGate(
                            onUnlock: this.GetPresenter().OpenExternalLinkURL,
                            onClose: () =>
                            {
                            },
                            pavilionName: Utility.FirebaseAnalytics.Instance.GetPavilionName(),
                            triggerName: this.GetPresenter().AnalyticsSceneName
                        );
                    }
                    else
                    {
                        Utility.FirebaseAnalytics.Instance.LogEventTap(
                            sceneName: this.GetPresenter().AnalyticsSceneName,
                            item: "external_link"
                        );

                        this.GetPresenter().OpenExternalLinkURL();
                    }
                })
                .AddTo(gameObject);
        }
    }
}
