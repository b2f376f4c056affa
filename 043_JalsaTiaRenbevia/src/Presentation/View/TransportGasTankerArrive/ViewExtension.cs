/*
 * Lets every IView in this namespace fetch the tanker arrival presenter from the Controller
 * singleton's Instance; the view argument only attaches the method.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasTankerArrive
{
    public static class ViewExtension
    {
        public static TransportGasTankerArrivePresenter GetPresenter(this IView view)
        {
            return Controller<Controller, TransportGasTankerArrivePresenter, TransportGasTankerArrivePresenter.Factory>.Instance.Presenter;
        }
    }
}
