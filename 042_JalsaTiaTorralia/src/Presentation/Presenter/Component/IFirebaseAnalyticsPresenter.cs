/*
 * Presenter contract that supplies the scene name passed to analytics event logging.
 */
using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Torralia.Presentation.Presenter.Component
{
    public interface IFirebaseAnalyticsPresenter : IPresenter
    {
        string AnalyticsSceneName { get; }
    }
}
