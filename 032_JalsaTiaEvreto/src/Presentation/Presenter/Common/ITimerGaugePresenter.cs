/*
 * Timer presenter adding a Unit stream for unloading the tutorial scene.
 */
using System;
using UniRx;

namespace JalsaTia.Evreto.Presentation.Presenter.Common
{
  public interface ITimerGaugePresenter : ITimerPresenter
  {
    IObservable<Unit> OnUnloadTutorialSceneAsObservable();
  }
}
