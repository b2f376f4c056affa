/*
 * Lets any Order view reach the OrderPresenter held by the Order Controller singleton.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Presentation.Presenter;

namespace JalsaTia.SolnoNex.Presentation.View.Order
{
	public static class ViewExtension
	{
		public static OrderPresenter GetPresenter(this IView view) => Controller<Controller, OrderPresenter, OrderPresenter.Factory>.Instance.Presenter;
	}

}
