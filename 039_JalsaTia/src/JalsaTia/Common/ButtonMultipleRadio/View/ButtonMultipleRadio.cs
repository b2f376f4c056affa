/*
 * Wires each button image to the presenter: a pointer-down on button i selects index i. The
 * subscriptions are tied to this component's lifetime.
 */
using JalsaTia.Common.ButtonMultipleRadio.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UniRx.Triggers;

namespace JalsaTia.Common.ButtonMultipleRadio.View
{
    public class ButtonMultipleRadio : MonoBehaviour, IView
    {
        public Image[] Buttons;

        void Start()
        {
            var presenter = this.GetPresenter<IButtonMultipleRadioPresenter>();

            for (int i = 0; i < Buttons.Length; ++i)
            {
                // Each lambda captures its own copy of the loop index, so every button selects its
                // own index rather than the loop's final value.
                var index = i;

                Buttons[i].OnPointerDownAsObservable()
                    .Subscribe(_ => presenter.SelectMultipleRadioButton(index))
                    .AddTo(this);

                // Clearing the selection runs once per button, so by the end of Start nothing is
                // selected.
                presenter.DeselectAllMultipleRadioButton();
            }
        }
    }
}
