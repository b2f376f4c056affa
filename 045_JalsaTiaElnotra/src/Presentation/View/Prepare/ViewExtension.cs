/*
 * Lets prepare-scene views reach the PreparePresenter of the Prepare Controller singleton. The
 * view argument is not used.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Presentation.Presenter;

namespace JalsaTia.Elnotra.Presentation.View.Prepare
{
	public static class ViewExtension
	{
		public static PreparePresenter GetPresenter(this IView view)
		{
			return Controller.Instance.Presenter;
		}
	}
}
