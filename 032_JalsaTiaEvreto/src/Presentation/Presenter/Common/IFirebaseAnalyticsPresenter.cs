/*
 * Presenter base giving each implementer a scene name string for analytics.
 */
namespace JalsaTia.Evreto.Presentation.Presenter.Common
{
  public interface IFirebaseAnalyticsPresenter : CAFU.Core.Presentation.Presenter.IPresenter
  {
    string AnalyticsSceneName { get; }
  }
}
