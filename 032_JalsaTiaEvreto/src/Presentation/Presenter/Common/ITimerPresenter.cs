/*
 * Gives implementers access to an ITimerUseCase and a float FinishTime.
 */
using JalsaTia.Evreto.Domain.UseCase;

namespace JalsaTia.Evreto.Presentation.Presenter.Common
{
  public interface ITimerPresenter : CAFU.Core.Presentation.Presenter.IPresenter
  {
    ITimerUseCase TimerUseCase { get; }
    float FinishTime { get; }
  }
}
