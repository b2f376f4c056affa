/*
 * Lets any view reach the Finish presenter through the Finish Controller's static Instance.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter.Finish;

namespace JalsaTia.Solbevio.Presentation.View.Finish
{
	public static class ViewExtention
	{
		public static FinishPresenter GetPresenter(this IView view)
		{
			return Controller<Controller, FinishPresenter, FinishPresenter.Factory>.Instance.Presenter;
		}
    }
}
