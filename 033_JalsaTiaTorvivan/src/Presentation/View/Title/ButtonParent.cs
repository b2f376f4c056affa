/*
 * Logs a tap and loads the title parent scene each time a pointer-down is followed by a tap. While
 * that scene is loaded, ButtonPavilion ignores its own presses.
 */
using System;
using Extensions;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.Title
{
    [RequireComponent(typeof(Image))]
    public class ButtonParent : UIBehaviour, Common.Button.Presentation.View.IButtonView
    {
        //----------------------------
        // MonoBehaviour methods
        //----------------------------
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            // Take(1) lets each pointer-down produce at most one tap. There is no throttle here,
            // so repeated taps each load the scene again.
            this.OnPointerDownAsObservable().SelectMany(_ => this.TapAsObservable().Take(1)).Subscribe(_ =>
            {
                FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap("title", "parent");
                this.GetPresenter().LoadTitleParentScene();
            }).AddTo(this);
        }
    }
}
