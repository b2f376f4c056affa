/*
 * Sends taps on this element to the presenter, at most one per second, except on canvases whose
 * scaler matches height.
 */
using CAFU.Core.Presentation.View;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class ContentSlider : UIBehaviour, IView
    {
        //==================================
        // Class method
        //==================================

        protected override void Start()
        {
            base.Start();

            // When matchWidthOrHeight is 1, the component removes itself before subscribing, so no
            // taps are sent.
            if (Mathf.Approximately(this.GetComponentInParent<CanvasScaler>().matchWidthOrHeight, 1.0f)) { Destroy(this); return; }

            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1.0d))
                .Subscribe(_ => { this.GetPresenter().OnTapContentSlider(); });
        }
    }
}
