/*
 * Resolves the presenter for any trophy-book view through the scene controller's Instance; the
 * view argument is unused.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.View.BookTrophy
{
    public static class ViewExtension
    {
        public static BookTrophyPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
