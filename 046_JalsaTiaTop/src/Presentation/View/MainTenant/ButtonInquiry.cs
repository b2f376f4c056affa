/*
 * Calls the MainTenant presenter's OnTapButtonInquiry when this button is pressed and then
 * released. ThrottleFirst ignores further presses for one second after each accepted one. Unlike
 * the back button, it has no Escape key path.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Top.Presentation.View.MainTenant
{
    /// <summary>Level2テナント内にある「お問い合わせ」ボタンView</summary>
    public class ButtonInquiry : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler(true);

            // NOTE: 押下→解除で処理進行
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .SelectMany(_ => this.TapAsObservable(true).Take(1))
                .Subscribe(_ => this.GetPresenter().OnTapButtonInquiry());
        }
    }
}
