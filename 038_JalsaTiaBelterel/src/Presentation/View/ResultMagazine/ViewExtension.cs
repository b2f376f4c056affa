/*
 * Gives any IView in this namespace the ResultMagazine presenter held by the singleton Controller;
 * the view argument itself is not used.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Presentation.Presenter;

namespace JalsaTia.Belterel.Presentation.View.ResultMagazine
{
	public static class ViewExtension
	{
		public static ResultMagazinePresenter GetPresenter(this IView view)
		{
			return Controller<Controller, ResultMagazinePresenter, ResultMagazinePresenter.Factory>.Instance.Presenter;
		}
	}
}
