/*
 * Returns the mining-gas controller singleton's presenter for any IView, ignoring the argument;
 * views in this namespace call it as GetPresenter.
 */
using JalsaTia.Renbevia.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.MiningGas
{
    public static class ViewExtension
    {
        public static MiningGasPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
        {
            return CAFU.Core.Presentation.View.Controller<Controller, MiningGasPresenter, MiningGasPresenter.Factory>.Instance.Presenter;
        }
    }
}
