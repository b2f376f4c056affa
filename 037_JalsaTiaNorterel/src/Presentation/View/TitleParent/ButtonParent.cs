/*
 * Button on the parent title scene that opens an external link. On iPhone it opens a parental
 * gate, passing the link opener as one action, an empty action, the pavilion name and the scene
 * name. On other platforms it logs a tap labelled external_link and opens the link directly.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Norterel.Presentation.Presenter;
using JalsaTia.Norterel.Utility;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Norterel.Presentation.View.TitleParent
{
    public class ButtonParent : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();

            // Presses within one second of a press that passed are dropped, and each one that
            // passes waits for a single value from TapAsObservable(true, false).
            this
                .OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .SelectMany(_ => this.TapAsObservable(true, false).Take(1))
                .Subscribe(_ =>
                {
                    if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        this.GetPresenter().OpenParentalGate(() => this.GetPresenter().OpenExternalLinkURL(), () => { }, FirebaseAnalytics.Instance.GetPavilionName(), this.GetPresenter().AnalyticsSceneName);
                    }
                    else
                    {
                        FirebaseAnalytics.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "external_link");
                        this.GetPresenter().OpenExternalLinkURL();
                    }
                })
                .AddTo(this);
        }
    }
}
