/*
 * Lets any IView in this namespace reach the Result presenter through the singleton Controller
 * instance; the view argument is not used.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Presentation.Presenter;

namespace JalsaTia.Belterel.Presentation.View.Result
{
	public static class ViewExtension
	{
		public static ResultPresenter GetPresenter(this IView view)
		{
			return Controller<Controller, ResultPresenter, ResultPresenter.Factory>.Instance.Presenter;
		}
	}
}
