/*
 * Gives any title parent view the TitleParentPresenter held by that scene Controller's shared
 * Instance; the view argument is never read.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.View.TitleParent
{
    public static class ViewExtension
    {
#region View extensions
        public static TitleParentPresenter GetPresenter(this IView view)
        {
            return Controller
                .Instance
                .Presenter;
        }
#endregion
    }
}
