/*
 * A presenter that exposes its stopwatch use case to the extension methods.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Stopwatch.Domain.UseCase;

namespace CAFU.Stopwatch.Presentation.View
{
    public interface IStopwatchPresenter : IPresenter
    {
        IStopwatchUseCase StopwatchUseCase { get; }
    }
}
