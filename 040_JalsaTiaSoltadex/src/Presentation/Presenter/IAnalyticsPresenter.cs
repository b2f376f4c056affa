using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    /// <summary>
    /// 解析機能を持っているプレゼンター
    /// </summary>
    public interface IAnalyticsPresenter : IPresenter
    {
        /// <summary>
        /// 解析で使われる用のシーン名
        /// </summary>
        /// <value>The name of the analytics scene.</value>
        string AnalyticsSceneName { get; }
    }
}
