/*
 * Extension methods that let an ICloseTutorialButtonPresenter mark the tutorial as watched and
 * observe the has-watched flag, both through its WatchedTutorialUseCase.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Renbevia.Domain.UseCase;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
    public static class ICloseTutorialButtonPresenterExtension
    {
        public static void Watched(this ICloseTutorialButtonPresenter presenter)
        {
            presenter.WatchedTutorialUseCase.Watched();
        }

        /// <summary>
        /// Exposes the use case's OnChangeHasWatchedAsObservable under a tutorial-specific name.
        /// </summary>
        public static IObservable<bool> OnChangeHasWatchedTutorialAsObservable(this ICloseTutorialButtonPresenter presenter)
        {
            return presenter.WatchedTutorialUseCase.OnChangeHasWatchedAsObservable();
        }
    }
}
