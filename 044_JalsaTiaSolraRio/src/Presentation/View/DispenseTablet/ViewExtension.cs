/*
 * Lets any view in this scene reach the dispensing presenter through the controller singleton, so
 * views hold no presenter reference.
 */
using JalsaTia.SolraRio.Presentation.Presenter;
using CAFU.Core.Presentation.View;

namespace JalsaTia.SolraRio.Presentation.View.DispenseTablet
{
    public static class ViewExtension
    {
        public static DispenseTabletPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, DispenseTabletPresenter, DispenseTabletPresenter.Factory>.Instance.Presenter;
        }
    }
}
