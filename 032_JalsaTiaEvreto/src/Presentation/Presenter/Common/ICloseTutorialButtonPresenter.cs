/*
 * Tutorial-close presenter: exposes its IWatchedTutorialUseCase, a tap handler and a Unit stream
 * for the watched event, plus AnalyticsSceneName from its base.
 */
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Evreto.Domain.UseCase;
using System;
using UniRx;

namespace JalsaTia.Evreto.Presentation.Presenter.Common
{
  public interface ICloseTutorialButtonPresenter : CAFU.Core.Presentation.Presenter.IPresenter, IFirebaseAnalyticsPresenter
  {
    IWatchedTutorialUseCase WatchedTutorialUseCase { get; }
    IObservable<Unit> OnWatchedTutorialAsObservable();
    void OnTapButtonCloseTutorial();
  }
}
