/*
 * Returns the gas result presenter for any view by reading it from the controller's static
 * Instance; the view argument only selects this extension and is not used.
 */
using JalsaTia.Renbevia.Presentation.Presenter;
using TransportGasResultController = CAFU.Core.Presentation.View.Controller<
    JalsaTia.Renbevia.Presentation.View.TransportGasResult.Controller, 
    JalsaTia.Renbevia.Presentation.Presenter.TransportGasResultPresenter, 
    JalsaTia.Renbevia.Presentation.Presenter.TransportGasResultPresenter.Factory>;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasResult
{
    public static class ViewExtension
    {
        #region Public Methods

        public static TransportGasResultPresenter GetPresenter( this CAFU.Core.Presentation.View.IView view )
        {
            return TransportGasResultController.Instance.Presenter;
        }
        
        #endregion
    }
}
