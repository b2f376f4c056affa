/*
 * Hands any IView the drilling scene's presenter from the controller singleton; the view passed in
 * is not used.
 */
using JalsaTia.Renbevia.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.MiningGasDrill
{
    public static class ViewExtension
    {
        public static MiningGasDrillPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
        {
            return CAFU.Core.Presentation.View.Controller<Controller, MiningGasDrillPresenter, MiningGasDrillPresenter.Factory>.Instance.Presenter;
        }
    }
}
