/*
 * Gives every GameReview view the presenter held by the scene's Controller singleton. The view
 * argument is not used.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.View.GameReview
{
    public static class ViewExtension
    {
        public static GameReviewPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, GameReviewPresenter, GameReviewPresenter.Factory>.Instance.Presenter;
        }
    }
}
