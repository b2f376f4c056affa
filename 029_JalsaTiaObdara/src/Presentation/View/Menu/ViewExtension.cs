/*
 * Lets any IView in the menu scene reach the MenuPresenter held by that scene's Controller
 * instance.
 */
using JetBrains.Annotations;
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Presentation.Presenter;

namespace JalsaTia.Obdara.Presentation.View.Menu
{
    public static class ViewExtension
    {
        [Pure]
        public static MenuPresenter GetPresenter(this IView view) => Controller.Instance.Presenter;
    }
}
