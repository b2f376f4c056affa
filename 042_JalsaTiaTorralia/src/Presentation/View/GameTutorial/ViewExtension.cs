/*
 * Gives every tutorial view the presenter of the tutorial scene's Controller singleton. The view
 * argument itself is never read.
 */
namespace JalsaTia.Torralia.Presentation.View.GameTutorial
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Torralia.Presentation.Presenter;

    public static class ViewExtension
    {
        public static GameTutorialPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, GameTutorialPresenter, GameTutorialPresenter.Factory>.Instance.Presenter;
        }
    }
}
