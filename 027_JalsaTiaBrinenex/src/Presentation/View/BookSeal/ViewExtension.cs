/*
 * Lets any view in this scene reach the controller's presenter; the view argument itself is not
 * used.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.View.BookSeal
{
    public static class ViewExtension
    {
        public static BookSealPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
