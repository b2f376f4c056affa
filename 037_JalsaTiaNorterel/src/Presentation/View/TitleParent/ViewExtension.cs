/*
 * Resolves the TitleParentPresenter for any view from this scene's Controller singleton and
 * ignores the view passed in.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Norterel.Presentation.Presenter;

namespace JalsaTia.Norterel.Presentation.View.TitleParent
{
    public static class ViewExtension
    {
        public static TitleParentPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
