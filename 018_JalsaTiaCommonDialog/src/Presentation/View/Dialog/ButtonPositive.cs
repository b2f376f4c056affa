/*
 * Shows the positive label from the dialog model and routes taps to OnTapButtonPositive, whose
 * callback result decides whether the dialog closes.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Common.Dialog.Presentation.View.Dialog
{
    public class ButtonPositive : UIBehaviour, IButtonView
    {
        [SerializeField]
        Text labelText;

        Text LabelText => labelText;

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();
            LabelText.text = this.GetPresenter().GetDialogModel()?.ButtonPositive;

            // Each pointer-down waits for a single tap emission before calling the presenter.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => this.GetPresenter().OnTapButtonPositive());
        }
    }
}
