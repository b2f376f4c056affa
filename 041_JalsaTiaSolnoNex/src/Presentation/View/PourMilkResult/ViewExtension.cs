/*
 * Lets any view in this namespace reach the result presenter through the scene controller's
 * singleton instance.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Presentation.Presenter;

namespace JalsaTia.SolnoNex.Presentation.View.PourMilkResult
{
	public static class ViewExtension
	{
		public static PourMilkResultPresenter GetPresenter(this IView view)
		{
			return Controller<Controller, PourMilkResultPresenter, PourMilkResultPresenter.Factory>.Instance.Presenter;
		}
	}
}
