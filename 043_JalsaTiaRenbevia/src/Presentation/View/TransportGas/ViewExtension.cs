/*
 * Gives any view the transport game presenter from the Controller singleton, ignoring the view.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.TransportGas
{
    public static class ViewExtension
    {
        public static TransportGasPresenter GetPresenter(this IView view) => Controller.Instance.Presenter;
    }
}
