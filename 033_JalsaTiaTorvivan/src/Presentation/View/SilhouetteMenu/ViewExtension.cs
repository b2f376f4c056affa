/*
 * Gives any view the presenter of the single Controller instance. The view argument itself is
 * ignored.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteMenu
{
	public static class ViewExtension
	{
		public static SilhouetteMenuPresenter GetPresenter(this IView view)
		{
			return Controller.Instance.Presenter;
		}
	}
}
