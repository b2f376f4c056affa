using JalsaTia.Solbevio.Presentation.Presenter.MapGoodMoney;

namespace JalsaTia.Solbevio.Presentation.View.MapGoodMoney
{
	/// <summary>
	/// MapGoodMoney View の拡張メソッドクラス
	/// </summary>
	public static class ViewExtention
	{
		/// <summary>
		/// Presenter を取得する.
		/// </summary>
		/// <param name="view">View</param>
		/// <returns>Presenter</returns>
		public static MapGoodMoneyPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
		{
			// Every view in this scene shares the single controller's presenter, so it is valid
			// only while that controller exists.
			return Controller.Instance.Presenter;
		}
	}
}
