/*
 * Gives any ICloseTutorialButtonPresenter a Watched call and an observable of the watched-tutorial
 * flag, both forwarding straight to its WatchedTutorialUseCase.
 */
using System;

namespace JalsaTia.Evreto.Presentation.Presenter.Common
{
    public static class ICloseTutorialButtonPresenterExtension
    {
        public static void Watched(this ICloseTutorialButtonPresenter presenter)
        {
            presenter.WatchedTutorialUseCase.Watched();
        }

        public static IObservable<bool> OnChangeHasWatchedTutorialAsObservable(this ICloseTutorialButtonPresenter presenter)
        {
            return presenter.WatchedTutorialUseCase.OnChangeHasWatchedTutorialAsObservable();
        }
    }
}
