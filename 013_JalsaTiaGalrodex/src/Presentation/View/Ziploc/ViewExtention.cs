/*
 * Gives every IView in this namespace its ZiplocPresenter through the ziploc Controller's static
 * Instance, so these views need that controller to exist before they call it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Presentation.Presenter;

namespace JalsaTia.Galrodex.Presentation.View.Ziploc
{
    /// <summary>
    /// ViewからPresenterを取得する拡張
    /// </summary>
    public static class ViewExtention
    {
        public static ZiplocPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, ZiplocPresenter, ZiplocPresenter.Factory>.Instance.Presenter;
        }
    }
}
