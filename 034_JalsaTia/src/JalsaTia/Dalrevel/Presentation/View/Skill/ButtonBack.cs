using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Dalrevel.Presentation.Presenter;
using System.Linq;
using UnityEngine.EventSystems;
using UniRx.Triggers;
using UniRx;
using System;

namespace JalsaTia.Dalrevel.Presentation.View.Skill
{
    /// <summary>
    /// Goes back on a tap or the Escape key and logs which of the two was used.
    /// </summary>
    public class ButtonBack : UIBehaviour, IButtonView
    {
        // UIBehaviourのMonoBehaviourメッセージは必要に応じてoverrideしてください。
        protected override void Start()
        {
            this.StartObservingPointerDown();
            this.StartObservingKeyDown();
        }

        private void StartObservingPointerDown()
        {
            // A press plays one tap animation, and further presses are ignored for 1 s, so rapid
            // taps cannot go back twice.
            this.OnPointerDownAsObservable()
            .ThrottleFirst(TimeSpan.FromSeconds(1.0f))
            .SelectMany(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ => 
            {
                FirebaseAnalytics<JalsaTia.Dalrevel.Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back");
                this.GetPresenter().OnTapButtonBack();
            }).AddTo(this);
        }

        private void StartObservingKeyDown()
        {
            // Take(1) lets only the first Escape press through; it plays the tap animation and goes
            // back when that ends.
            this.OnKeyDownAsObservable(KeyCode.Escape)
            .ThrottleFirst(TimeSpan.FromSeconds(1.0f))
            .Take(1)
            .SelectMany(_ => this.TapAsObservable().Take(1))
            .Subscribe(_ => 
            {
                // Escape is logged as "back_android" apart from "back", since Escape is the
                // Android back key.
                FirebaseAnalytics<JalsaTia.Dalrevel.Application.FirebaseAnalytics>.Instance.LogEventTap(this.GetPresenter().AnalyticsSceneName, "back_android");
                this.GetPresenter().OnTapButtonBack();
            }).AddTo(this);
        }
    }
}
