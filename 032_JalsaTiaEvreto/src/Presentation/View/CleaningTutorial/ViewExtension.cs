/*
 * Lets any tutorial view reach the scene's presenter through the Controller singleton instead of
 * holding its own reference.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;

namespace JalsaTia.Evreto.Presentation.View.CleaningTutorial {
	/// <summary>
	/// Controller から Presenter 等を引っ張る為の ViewExtension
	/// </summary>
	public static class ViewExtension {
		public static CleaningTutorialPresenter GetPresenter(this IView view) {
			return Controller.Instance.Presenter;
		}
	}
}
