using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Presentation.Presenter;

namespace JalsaTia.Elnotra.Presentation.View.TitleParent
{
	/// <summary>
	/// ビューの拡張
	/// </summary>
	public static class ViewExtension
	{
		/// <summary>
		/// タイトルペアレントシーンのプレゼンターを取得する
		/// </summary>
		/// <param name="view">ビュー</param>
		/// <returns>タイトルペアレントシーンのプレゼンター</returns>
		public static TitleParentPresenter GetPresenter(this IView view)
		{
			// Every view resolves to the one Controller instance's presenter, so a Controller must
			// exist in the loaded scene.
			return Controller.Instance.Presenter;
		}
	}
}
