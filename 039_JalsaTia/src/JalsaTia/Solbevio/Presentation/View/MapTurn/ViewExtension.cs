using JalsaTia.Solbevio.Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.View.MapTurn
{
	/// <summary>
	/// MapTurn View の拡張メソッドクラス
	/// </summary>
	public static class ViewExtension
	{
		/// <summary>
		/// Presenter を取得する.
		/// </summary>
		/// <param name="view">View</param>
		/// <returns>Presenter</returns>
		public static MapTurnPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
		{
			// Valid only while the MapTurn controller instance exists.
			return Controller.Instance.Presenter;
		}
	}
}
