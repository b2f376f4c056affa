/*
 * Presenter contract that exposes the ITimerUseCase it holds for timer control.
 */
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Velnedex.Domain.UseCase;

namespace JalsaTia.Velnedex.Utility.Presentation.Presenter
{
	public interface ITimerPresenter : IPresenter
	{
		ITimerUseCase TimerUseCase { get; }
	}
}
