using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
	/// <summary>
	/// クライアントからUnity側で計測した時間を送信するためのPresenterです
	/// </summary>
	public interface IAnalyticsPresenter : IPresenter
	{
		/// <summary>
		/// Gets the name of the analytics scene.
		/// </summary>
		/// <value>The name of the analytics scene.</value>
		string AnalyticsSceneName { get; }
	}
}
