/*
 * Lets any IView in the wrap tutorial namespace reach the WrapTutorialPresenter held by this
 * scene's Controller singleton.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Presentation.Presenter;

namespace JalsaTia.Galrodex.Presentation.View.WrapTutorial
{
    public static class ViewExtention
    {
        public static WrapTutorialPresenter GetPresenter(this IView view)
            => Controller.Instance.Presenter;
    }
}
