/*
 * Gives every GameScore view the presenter held by the scene's Controller singleton. The view
 * argument is not used.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.View.GameScore
{
    public static class ViewExtension
    {
        public static GameScorePresenter GetPresenter(this IView view)
        {
            return Controller<Controller, GameScorePresenter, GameScorePresenter.Factory>.Instance.Presenter;
        }
    }
}
