/*
 * Turns this text upside down and stops its animation when the content moves Upper. On canvases
 * that match height, it instead removes its animation components and itself.
 */
using CAFU.Core.Presentation.View;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class InformationTabText : UIBehaviour, IView
    {
        //==================================
        // Class method
        //==================================

        protected override void Start()
        {
            base.Start();

            if (Mathf.Approximately(this.GetComponentInParent<CanvasScaler>().matchWidthOrHeight, 1.0f))
            {
                Destroy(this.GetComponent<SimpleAnimation>());
                Destroy(this.GetComponent<Animator>());
                Destroy(this);
                return;
            }

            this.GetPresenter().OnChangeContentPositionAsObservable
                .Where(x => x == Application.Enumerate.ContentPosition.Upper)
                .Subscribe(_ =>
                {
                    this.GetComponent<SimpleAnimation>().Stop();
                    // A 180 degree turn on X puts the text upside down, and nothing here turns it
                    // back when the content returns to Lower.
                    this.GetComponent<RectTransform>().rotation = Quaternion.Euler(180.0f, 0.0f, 0.0f);
                });
        }
    }
}
