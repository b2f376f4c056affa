/*
 * Shows the loaded information image and, once information exists, opens its redirect URL when
 * tapped. On iPhone the tap first goes through the parental gate, which gets OpenURL as its
 * callback; on other platforms OpenURL runs directly. The texture is destroyed along with the
 * component.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Top.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class InformationBanner : UIBehaviour, IView
    {
        //==================================
        // Class method
        //==================================

        protected override void Start()
        {
            base.Start();

            // The one-second throttle comes before the null check, so a tap made before
            // information loads still starts the throttle window.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1.0d))
                .Where(_ => this.GetPresenter().OnLoadInformationAsObservable.Value != null)
                .Subscribe(_ =>
                {
                    if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        this.GetPresenter().OpenParentalGate(OpenURL, "top", "information");
                    }
                    else
                    {
                        this.OpenURL();
                    }
                });

            // Each information's Image stream sets the banner texture whenever it emits.
            this.GetPresenter().OnLoadInformationAsObservable
                .SelectMany(x => x.Image)
                .Subscribe(x => { GetComponent<RawImage>().texture = x; });
        }

        private void OpenURL()
        {
            /***************************************/
            // このボタンを押したことをFirebaseAnalyticsに送る
            /***************************************/
            FirebaseAnalytics.Instance.LogEventTap("main", "button_information_banner");

            // Reads the information value that is current when this runs; on iPhone that is after
            // the parental gate calls back.
            UnityEngine.Application.OpenURL(this.GetPresenter().OnLoadInformationAsObservable.Value.RedirectURL.ToString());
        }

        protected override void OnDestroy()
        {
            Destroy(GetComponent<RawImage>().texture);
            GetComponent<RawImage>().texture = null;
        }
    }
}
