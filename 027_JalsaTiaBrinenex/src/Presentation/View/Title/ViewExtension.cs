/*
 * Gives any title view the TitlePresenter held by the title Controller's shared Instance; the view
 * argument is never read.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.View.Title
{
    public static class ViewExtension
    {
#region View extensions
        public static TitlePresenter GetPresenter(this IView view)
        {
            return Controller
                .Instance
                .Presenter;
        }
#endregion
    }
}
