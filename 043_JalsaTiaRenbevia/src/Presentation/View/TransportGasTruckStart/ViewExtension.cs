/*
 * Gives each IView here the truck start presenter, read from the static Instance of this scene's
 * Controller; the view argument goes unused.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasTruckStart
{
    public static class ViewExtension
    {
        public static TransportGasTruckStartPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, TransportGasTruckStartPresenter, TransportGasTruckStartPresenter.Factory>.Instance.Presenter;
        }
    }
}
