/*
 * Lets any IView reach the menu presenter through the scene controller singleton; the view
 * argument itself is never read.
 */
using JalsaTia.Renbevia.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.Menu
{
    public static class ViewExtension
    {
        public static MenuPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
        {
            return CAFU.Core.Presentation.View.Controller<Controller, MenuPresenter, MenuPresenter.Factory>.Instance.Presenter;
        }
    }
}
