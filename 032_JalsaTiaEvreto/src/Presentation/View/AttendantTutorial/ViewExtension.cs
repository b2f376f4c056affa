/*
 * Gives every tutorial view the presenter of the Controller singleton, whatever view calls it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;

namespace JalsaTia.Evreto.Presentation.View.AttendantTutorial
{
	public static class ViewExtension
	{
		public static AttendantTutorialPresenter GetPresenter(this IView view)
		{
			return Controller.Instance.Presenter;
		}
	}
}
