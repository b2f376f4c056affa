/*
 * Supplies the scene name that views, such as the title buttons, attach to logged taps.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
namespace JalsaTia.Norterel.Presentation.Presenter
{
    public interface IAnalyticsPresenter : IPresenter
    {
        string AnalyticsSceneName { get; }
    }
}
