/*
 * Declares a presenter that supplies the scene name used for Firebase analytics.
 */
using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Belterel.Presentation.Presenter.Component
{
    public interface IFirebaseAnalyticsPresenter : IPresenter
    {
        string AnalyticsSceneName { get; }
    }
}
