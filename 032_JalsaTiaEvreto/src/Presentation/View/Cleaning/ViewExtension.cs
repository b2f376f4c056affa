using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;

namespace JalsaTia.Evreto.Presentation.View.Cleaning {
	/// <summary>
	/// Controller から Presenter 等を引っ張る為の ViewExtension
	/// </summary>
	public static class ViewExtension {
		/// <summary>
		/// Every Cleaning view reaches the scene's one presenter through the Controller singleton.
		/// The view argument is not used.
		/// </summary>
		public static CleaningPresenter GetPresenter(this IView view) {
			return Controller.Instance.Presenter;
		}
	}
}
