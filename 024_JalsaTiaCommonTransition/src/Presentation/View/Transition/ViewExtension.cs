/*
 * Gives any view the presenter held by the shared Controller instance; the view argument itself is
 * never read.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Transition.Presentation.Presenter;

namespace JalsaTia.Common.Transition.Presentation.View.Transition
{
    public static class ViewExtension
    {
        public static TransitionPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, TransitionPresenter, TransitionPresenter.Factory>.Instance.Presenter;
        }
    }
}
