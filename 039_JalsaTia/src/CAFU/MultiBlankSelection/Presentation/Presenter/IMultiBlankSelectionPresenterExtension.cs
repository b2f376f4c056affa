/*
 * Gives views of a multi-blank selection presenter the blank-to-choice map stream from its use
 * case.
 */
using System;
using System.Collections.Generic;

namespace CAFU.MultiBlankSelection.Presentation.Presenter
{
    public static class IMultiBlankSelectionPresenterExtension
    {
        public static IObservable<IDictionary<int, int>> BlankMapAsObservable(this IMultiBlankSelectionPresenter presenter)
        {
            return presenter.MultiBlankSelectionUseCase.BlankMapAsObservable;
        }
    }
}
