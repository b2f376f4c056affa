/*
 * Extension methods that give any IButtonMultipleRadioPresenter control of its
 * MultipleRadioButtonUseCase through button-specific names. They let views select or clear
 * buttons, follow each button's order and follow whether the selection limit is reached.
 */
using System;

namespace JalsaTia.Common.ButtonMultipleRadio.Presentation.Presenter
{
    public static class IButtonMultipleRadioPresenterExtension
    {
        public static void SelectMultipleRadioButton(this IButtonMultipleRadioPresenter presenter, int index)
        {
            presenter.MultipleRadioButtonUseCase.Select(index);
        }

        public static void DeselectAllMultipleRadioButton(this IButtonMultipleRadioPresenter presenter)
        {
            presenter.MultipleRadioButtonUseCase.DeselectAll();
        }

        public static IObservable<int> GetSelectedOrderAsObservableOnMultipleRadioButton(this IButtonMultipleRadioPresenter presenter, int index)
        {
            return presenter.MultipleRadioButtonUseCase.GetSelectedOrderAsObservable(index);
        }

        public static IObservable<bool> GetLimitFilledAsObservableOnMultipleRadioButton(this IButtonMultipleRadioPresenter presenter)
        {
            return presenter.MultipleRadioButtonUseCase.LimitFilledAsObservable;
        }
    }
}
