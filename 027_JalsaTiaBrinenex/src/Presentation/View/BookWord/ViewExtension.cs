/*
 * Gives every IView that imports this namespace the BookWordPresenter held by the book-word
 * Controller's Instance.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;
using UniRx;

namespace Presentation.View.BookWord
{
    public static class ViewExtension
    {
        public static BookWordPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, BookWordPresenter, BookWordPresenter.Factory>.Instance.Presenter;
        }        
    }
}
