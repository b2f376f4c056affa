/*
 * Thin wrappers that pass each call straight to the presenter's StopwatchUseCase: four of them
 * control the stopwatch and three return its streams. Play state has no wrapper here, so callers
 * read it from StopwatchUseCase itself.
 */
using System;
using UniRx;

namespace CAFU.Stopwatch.Presentation.View
{
    public static class StopwatchPresenterExtension
    {
        public static void StartStopwatch(this IStopwatchPresenter presenter) => presenter.StopwatchUseCase.Start();

        public static void PauseStopwatch(this IStopwatchPresenter presenter) => presenter.StopwatchUseCase.Pause();

        public static void ResumeStopwatch(this IStopwatchPresenter presenter) => presenter.StopwatchUseCase.Resume();

        public static void StopStopwatch(this IStopwatchPresenter presenter) => presenter.StopwatchUseCase.Stop();

        public static IObservable<float> GetTimeAsObservable(this IStopwatchPresenter presenter) => presenter.StopwatchUseCase.TimeAsObservable;

        public static IObservable<Unit> GetStartedAsObservable(this IStopwatchPresenter presenter) => presenter.StopwatchUseCase.StartedAsObservable;

        public static IObservable<float> GetStoppedTimeAsObservable(this IStopwatchPresenter presenter) => presenter.StopwatchUseCase.StoppedTimeAsObservable;
    }
}
