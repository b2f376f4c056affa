/*
 * Back-button presenter: a settable ButtonBackEnabled flag, a tap handler and AnalyticsSceneName.
 */
using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Evreto.Presentation.Presenter.Common
{
  public interface IBackButtonPresenter : CAFU.Core.Presentation.Presenter.IPresenter, IFirebaseAnalyticsPresenter
  {
    bool ButtonBackEnabled { set; get; }
    void OnTapButtonBack();
  }
}
