/*
 * Lets a presenter page and watch paging state. Each extension forwards to the presenter's pager
 * use case.
 */
using System;

namespace CAFU.Pager.Presentation.Presenter
{
    public static class PagerPresenterExtension
    {
        public static IObservable<int> GetPagerOffsetAsObservable(this IPagerPresenter presenter) => presenter.PagerUseCase.OffsetAsObservable;

        public static IObservable<bool> HasNextPageAsObservable(this IPagerPresenter presenter) => presenter.PagerUseCase.HasNextPageAsObservable;

        public static IObservable<bool> HasPreviousPageAsObservable(this IPagerPresenter presenter) => presenter.PagerUseCase.HasPreviousPageAsObservable;

        /// <summary>
        /// This does nothing on the last page.
        /// </summary>
        public static void GoToNextPage(this IPagerPresenter presenter) => presenter.PagerUseCase.Next();

        /// <summary>
        /// This does nothing when the offset is already zero.
        /// </summary>
        public static void GoToPreviousPage(this IPagerPresenter presenter) => presenter.PagerUseCase.Previous();
    }
}
