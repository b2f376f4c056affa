/*
 * Lets menu views reach the MenuPresenter of the menu Controller singleton. The view argument is
 * not used.
 */
using JalsaTia.Elnotra.Presentation.Presenter;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Elnotra.Presentation.View.Menu
{
	public static class ViewExtension
	{
		public static MenuPresenter GetPresenter(this IView view)
		{
			return Controller.Instance.Presenter;
		}
	}
}
