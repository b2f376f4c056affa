/*
 * Gives every game view the presenter of the game scene's Controller singleton. The view argument
 * is never read; it exists only for the extension call syntax.
 */
namespace JalsaTia.Torralia.Presentation.View.Game
{
    using CAFU.Core.Presentation.View;
    using CAFU.Routing;
    using JalsaTia.Torralia.Presentation.Presenter;

    public static class ViewExtension
    {
        public static GamePresenter GetPresenter(this IView view)
        {
            return Controller<Controller, GamePresenter, GamePresenter.Factory>.Instance.Presenter;
        }
    }
}
