/*
 * Returns the wipe presenter held by the Controller singleton to any IView in the wipe namespace.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.Wipe
{
    public static class ViewExtension
    {
        public static WipePresenter GetPresenter(this IView view)
        {
            return Controller<Controller, WipePresenter, WipePresenter.Factory>.Instance.Presenter;
        }
    }
}
