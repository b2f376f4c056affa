/*
 * Lets any view in this namespace reach the tutorial presenter through the scene controller's
 * singleton instance.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Presentation.Presenter;

namespace JalsaTia.SolnoNex.Presentation.View.PourMilkTutorial
{
	public static class ViewExtension
	{
		public static PourMilkTutorialPresenter GetPresenter(this IView view)
		{
			return Controller<Controller, PourMilkTutorialPresenter, PourMilkTutorialPresenter.Factory>.Instance.Presenter;
		}
	}
}
