/*
 * Shows this game object only while the selection limit is reached and hides it otherwise,
 * following the presenter's limit-filled stream.
 */
using JalsaTia.Common.ButtonMultipleRadio.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using System;
using UniRx;
using UnityEngine;

namespace JalsaTia.Common.ButtonMultipleRadio.View
{
    public class MultipleRadioSelectionFilled : MonoBehaviour, IView
    {
        void Start()
        {
            this.GetPresenter<IButtonMultipleRadioPresenter>()
                .GetLimitFilledAsObservableOnMultipleRadioButton()
                .Subscribe(enable => gameObject.SetActive(enable))
                .AddTo(this);
        }
    }
}
