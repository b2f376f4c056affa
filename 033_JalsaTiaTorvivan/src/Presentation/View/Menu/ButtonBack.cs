/*
 * Returns from the menu to the title screen on a tap or an Escape press, logging each with its own
 * analytics label. Unlike the game choices, it plays no sound and moves at once.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Torvivan.Presentation.View.Menu
{
    // ---

    [RequireComponent(typeof(Image))]
    public class ButtonBack : UIBehaviour, IButtonView
    {
        // ---

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();

            // The first pointer-down is taken whatever the raycastTarget, then only the first tap
            // after it, so this chain runs at most once.
            this.OnPointerDownAsObservable()
                .First()
                .SelectMany(_ => this.TapAsObservable())
                .First()
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("menu", "back");
                    this.GetPresenter().TransitionToTitle();
                })
                .AddTo(this);

            // Escape presses are skipped until one arrives while the Image's raycastTarget is
            // true. After that, SkipWhile lets every press through and First keeps just that one.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(x => !this.GetComponent<Image>().raycastTarget)
                .First()
                .SelectMany(_ => this.TapAsObservable())
                .First()
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("menu", "back_android");
                    this.GetPresenter().TransitionToTitle();
                })
                .AddTo(this);

            // ---
        }

        // ---
    }

    // ---
}
