/*
 * Presenter supplying the scene name under which views log analytics events.
 */
using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Life.Presentation.Presenter.Component
{
    public interface IFirebaseAnalyticsPresenter :
        IPresenter
    {
        string AnalyticsSceneName { get; }
    }
}
