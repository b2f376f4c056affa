/*
 * Gives any view this scene's presenter through the Controller singleton's Instance.
 */
using JalsaTia.SolnoNex.Presentation.Presenter;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvora
{
	public static class ViewExtension
	{
		public static PourLorvoraPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
		{
			return Controller.Instance.Presenter;
		}
	}
}
