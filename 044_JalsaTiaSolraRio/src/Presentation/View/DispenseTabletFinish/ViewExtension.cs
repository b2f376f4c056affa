/*
 * Lets views in the finish scene reach their presenter through the controller singleton instead of
 * holding a reference.
 */
using JalsaTia.SolraRio.Presentation.Presenter;
using CAFU.Core.Presentation.View;

namespace JalsaTia.SolraRio.Presentation.View.DispenseTabletFinish
{
    public static class ViewExtension
    {
        public static DispenseTabletFinishPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, DispenseTabletFinishPresenter, DispenseTabletFinishPresenter.Factory>.Instance.Presenter;
        }
    }
}
