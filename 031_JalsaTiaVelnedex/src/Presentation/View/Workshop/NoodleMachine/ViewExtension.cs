/*
 * Lets any view in the noodle machine scene reach the NoodleMachinePresenter held by the scene's
 * Controller instance, whichever view calls it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.NoodleMachine
{
    public static class ViewExtension
    {
        public static NoodleMachinePresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
