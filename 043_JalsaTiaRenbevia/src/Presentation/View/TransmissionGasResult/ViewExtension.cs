/*
 * Gives any view the result screen's presenter through the Controller singleton, ignoring the view
 * itself.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.TransmissionGasResult
{
    public static class ViewExtension
    {
        public static TransmissionGasResultPresenter GetPresenter(this IView view) => Controller.Instance.Presenter;
    }
}
