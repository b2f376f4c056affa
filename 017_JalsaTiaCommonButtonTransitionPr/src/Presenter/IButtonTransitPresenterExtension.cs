/*
 * Lets a button presenter start a scene change by handing the scene name straight to its
 * transition use case.
 */
using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Common.ButtonTransition.Presentation.Presenter
{
    public static class IButtonTransitPresenterExtension
    {
        public static void Transit(this IButtonTransitionPresenter presenter, string sceneName)
        {
            presenter.TransitionUseCase.Transition(sceneName);
        }
    }
}
