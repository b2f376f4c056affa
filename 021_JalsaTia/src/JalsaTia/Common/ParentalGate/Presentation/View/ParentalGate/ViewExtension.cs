/*
 * Lets any view reach the gate presenter through the controller's static instance. The view
 * argument is ignored, so every caller gets the same presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;

namespace JalsaTia.Common.ParentalGate.Presentation.View.ParentalGate
{
    public static class ViewExtension
    {
        public static ParentalGatePresenter GetPresenter(this IView view)
        {
            return Controller<Controller, ParentalGatePresenter, ParentalGatePresenter.Factory>.Instance.Presenter;
        }
    }
}
