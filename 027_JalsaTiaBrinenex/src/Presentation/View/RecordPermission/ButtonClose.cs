/*
 * Closes the record permission screen from a tap or from the Escape key. Each path logs its own
 * analytics tap label before calling the presenter's close handler.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using UnityModule;
using JalsaTia.Brinenex.Utility;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Brinenex.Presentation.View.RecordPermission
{
    public class ButtonClose : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);

            // Each pointer down waits for one value from TapAsObservable. A press therefore closes
            // only when that tap completes, and at most once per press.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("record_permission", "close");
                    this.GetPresenter().OnClickButtonClose();
                });

            // Only the first Escape after the Image becomes a raycast target gets through. The tap
            // stream that follows has no Take(1), so every value it yields logs close_android and
            // calls close.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(_ => GetComponent<Image>().raycastTarget == false)
                .First()
                .SelectMany(_ => this.TapAsObservable(true, true))
                .Subscribe(_ =>
                {
                    FirebaseAnalytics.Instance.LogEventTap("record_permission", "close_android");
                    this.GetPresenter().OnClickButtonClose();
                })
                .AddTo(this);
        }
    }
}
