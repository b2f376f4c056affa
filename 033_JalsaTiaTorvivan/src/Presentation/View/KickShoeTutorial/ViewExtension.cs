/*
 * Lets any IView in the kick-shoe tutorial reach the presenter held by the scene's Controller
 * singleton.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.View.KickShoeTutorial
{
    // ---

    public static class ViewExtension
    {
        // ---

        public static KickShoeTutorialPresenter GetPresenter(this IView view)
        {
            // The view argument is not used, so every caller gets this one Instance's presenter.
            return Controller<Controller, KickShoeTutorialPresenter, KickShoeTutorialPresenter.Factory>.Instance
                .Presenter;
        }

        // ---
    }

    // ---
}
