/*
 * Gives every introduction view the presenter of the introduction scene's Controller singleton.
 * The view argument itself is never read.
 */
namespace JalsaTia.Torralia.Presentation.View.Introduction
{
    using CAFU.Core.Presentation.View;
    using CAFU.Routing;
    using JalsaTia.Torralia.Presentation.Presenter;

    public static class ViewExtension
    {
        public static IntroductionPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, IntroductionPresenter, IntroductionPresenter.Factory>.Instance.Presenter;
        }
    }
}
