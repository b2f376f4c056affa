/*
 * After each pointer down on this button, waits for the first tap reported by
 * TapAsObservable(true, true) and then tells the dialog presenter the close button was clicked.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;

namespace JalsaTia.Obdara.Presentation.View.Photography_Dialog
{
    public class ButtonClose :
        UIBehaviour,
        Common.Button.Presentation.View.IButtonView
    {
        #region Unity

        protected override void Start()
        {
            // Button Event Disposable
            this.gameObject
                .OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable(true, true).Take(1))
                .Subscribe(_ => {
                    this.GetPresenter().OnClickButtonClose();
                })
                .AddTo(this);
        }

        #endregion
    }
}
