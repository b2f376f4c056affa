/*
 * Lets any IView in the wrap result namespace reach the WrapResultPresenter held by this scene's
 * Controller singleton.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Presentation.Presenter;

namespace JalsaTia.Galrodex.Presentation.View.WrapResult
{
    public static class ViewExtention
    {
        public static WrapResultPresenter GetPresenter(this IView view)
            => Controller.Instance.Presenter;
    }
}
