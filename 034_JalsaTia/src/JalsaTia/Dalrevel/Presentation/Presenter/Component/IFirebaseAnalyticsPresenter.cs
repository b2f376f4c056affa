/*
 * Presenter that exposes a read-only scene name string for analytics.
 */
using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Dalrevel.Presentation.Presenter.Component
{
    public interface IFirebaseAnalyticsPresenter : IPresenter
    {
        string AnalyticsSceneName { get; }
    }
}
