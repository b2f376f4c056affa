/*
 * Lets every result-screen view call GetPresenter to reach the presenter held by the scene's
 * Controller instance. The view argument itself is not used.
 */
using JalsaTia.Dalrevel.Presentation.Presenter;

namespace JalsaTia.Dalrevel.Presentation.View.Result
{
	public static class ViewExtension
	{
		/// <summary>
		/// IViewからSpecifyPresenterを取得する
		/// </summary>
		public static ResultPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
		{
			return Controller.Instance.Presenter;
		}
	}
}
