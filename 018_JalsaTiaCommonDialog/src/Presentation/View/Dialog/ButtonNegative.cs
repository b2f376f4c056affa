/*
 * Shows the negative label and routes taps to OnTapButtonNegative, with the Escape key as a
 * shortcut to close.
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
    public class ButtonNegative : UIBehaviour, IButtonView
    {
        [SerializeField]
        Text labelText;

        Text LabelText => labelText;

        protected override void Start()
        {
            base.Start();
            this.RegisterEventActivationHandler();
            // A null model yields a null label here instead of a null-reference error.
            LabelText.text = this.GetPresenter().GetDialogModel()?.ButtonNegative;

            this.OnPointerDownAsObservable()
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => this.GetPresenter().OnTapButtonNegative());

            // Escape counts only while this button's Image is a raycast target. It calls Close
            // directly, so the negative callback and its tap event do not run.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .Where(_ => GetComponent<Image>().raycastTarget)
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => this.GetPresenter().Close());
        }
    }
}
