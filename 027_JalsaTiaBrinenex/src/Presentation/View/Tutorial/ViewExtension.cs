/*
 * Gives any tutorial view the TutorialPresenter held by the tutorial Controller's shared Instance;
 * the view argument is never read.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.View.Tutorial
{
    public static class ViewExtension
    {
#region View extensions
        public static TutorialPresenter GetPresenter(this IView view)
        {
            return Controller
                .Instance
                .Presenter;
        }
#endregion
    }
}
