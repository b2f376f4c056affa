/*
 * Base for a view that shows one button's selection order. Subclasses supply Select and Deselect.
 * Order 0 from the presenter means not selected, and any other value is the 1-based position in
 * the selection.
 */
using JalsaTia.Common.ButtonMultipleRadio.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using System;
using UniRx;
using UnityEngine;

namespace JalsaTia.Common.ButtonMultipleRadio.View
{
    public abstract class MultipleRadioSelectionElement : MonoBehaviour, IView
    {
        public int Index;

        void Start()
        {
            this.GetPresenter<IButtonMultipleRadioPresenter>()
                .GetSelectedOrderAsObservableOnMultipleRadioButton(Index)
                .Subscribe(order =>
                {
                    if (order != 0) Select(order);
                    else Deselect();
                })
                .AddTo(this);
        }

        public abstract void Select(int order);

        public abstract void Deselect();
    }
}
