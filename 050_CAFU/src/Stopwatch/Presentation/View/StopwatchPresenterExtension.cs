using System;
using CAFU.Stopwatch.Domain.UseCase;

namespace CAFU.Stopwatch.Presentation.View
{
    public static class StopwatchPresenterExtension
    {
        public static void StartStopwatch(this IStopwatchPresenter presenter) => presenter.StopwatchUseCase.Start();

        public static IObservable<float> GetTimeAsObservable(this IStopwatchPresenter presenter) => presenter.StopwatchUseCase.TimeAsObservable;
    }
}
