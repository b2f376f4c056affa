/*
 * Gives any IView in the menu scene the MenuPresenter owned by the menu Controller singleton.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.View.Menu
{
    // ---

    public static class ViewExtension
    {
        // ---

        public static MenuPresenter GetPresenter(this IView view)
        {
            // The view itself is ignored, so every menu button shares this one presenter.
            return Controller<Controller, MenuPresenter, MenuPresenter.Factory>.Instance
                .Presenter;
        }

        // ---
    }

    // ---
}
