/*
 * Gives any ITimerPresenter short calls onto its TimerUseCase: starting the count and the started,
 * finished and remaining-time streams. The started signal fires inside Start, so a subscriber
 * added after StartTimer misses that start.
 */
using System;
using UniRx;

namespace JalsaTia.Velnedex.Utility.Presentation.Presenter
{
    public static class ITimerPresenterExtension
    {
        public static void StartTimer(this ITimerPresenter presenter, float timeSeconds)
        {
            // Restarts from the reset time even while a count is running.
            presenter.TimerUseCase.Start(timeSeconds);
        }

        public static IObservable<Unit> GetTimerStartedAsObservable(this ITimerPresenter presenter)
        {
            return presenter.TimerUseCase.StartedAsObservable;
        }

        public static IObservable<Unit> GetTimerFinishedObservable(this ITimerPresenter presenter)
        {
            return presenter.TimerUseCase.FinishedAsObservable;
        }

        public static IObservable<float> GetRemainTimeAsObservable(this ITimerPresenter presenter)
        {
            return presenter.TimerUseCase.RemainTimeAsObservable;
        }
    }
}
