/*
 * Controller for the truck start scene, binding its presenter and factory types; OnStart adds
 * nothing beyond the base start.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasTruckStart
{
    public class Controller : Controller<Controller, TransportGasTruckStartPresenter, TransportGasTruckStartPresenter.Factory>
    {
        #region View Life-Cycle

        protected override void OnStart()
        {
            base.OnStart();
        }

        #endregion
    }
}
