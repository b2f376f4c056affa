/*
 * Three time sources for tweens; ITimerPresenter here is an enum member, not the interface.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Evreto.Application.Enumerate;

namespace JalsaTia.Evreto.Presentation.View.Common.Tween
{
  public enum TimerType
  {
    Time,
    UnscaledTime,
    ITimerPresenter,
  }
}
