/*
 * Extends IView so a view can fetch the TitleParentPresenter held by the Controller instance typed
 * with TitleParentPresenter and its Factory.
 */
#region Namespace
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter;
#endregion

namespace JalsaTia.Solbevio.Presentation.View.TitleParent
{
    public static class ViewExtension
    {
        public static TitleParentPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, TitleParentPresenter, TitleParentPresenter.Factory>.Instance.Presenter;
        }
    }
}
