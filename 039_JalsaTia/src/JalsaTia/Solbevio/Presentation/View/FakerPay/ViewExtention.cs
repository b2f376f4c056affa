/*
 * Lets any view reach the FakerPay presenter through the FakerPay Controller's static Instance,
 * which therefore has to exist when this is called.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter.FakerFree;

namespace JalsaTia.Solbevio.Presentation.View.FakerPay
{
	public static class ViewExtention
	{
		public static FakerPayPresenter GetPresenter(this IView view)
		{
			return Controller<Controller, FakerPayPresenter, FakerPayPresenter.Factory>.Instance.Presenter;
		}
    }
}
