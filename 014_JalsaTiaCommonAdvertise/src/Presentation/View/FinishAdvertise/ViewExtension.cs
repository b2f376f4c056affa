/*
 * Gives any view its presenter by reading it from the finish scene controller's singleton
 * instance. The view argument itself is not used.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;

namespace JalsaTia.Common.Advertise.Presentation.View.FinishAdvertise
{
    public static class ViewExtension
    {
        public static FinishAdvertisePresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
