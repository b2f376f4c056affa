/*
 * Exposes a presenter's TimerUseCase through extension methods that pass each call straight to it,
 * plus one stream of elapsed time derived from the remaining time.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timer.Domain.UseCase;
using UniRx;

namespace CAFU.Timer.Presentation.Presenter
{
    public interface ITimerPresenter : IPresenter
    {
        ITimerUseCase TimerUseCase { get; }
    }

    public static class TimerPresenterExtension
    {
        public static void StartTimer(this ITimerPresenter presenter, float seconds) => presenter.TimerUseCase.Start(seconds);

        public static void StopTimer(this ITimerPresenter presenter) => presenter.TimerUseCase.Stop();

        public static void PauseTimer(this ITimerPresenter presenter) => presenter.TimerUseCase.Pause();

        public static void ResumeTimer(this ITimerPresenter presenter) => presenter.TimerUseCase.Resume();

        public static bool IsPlayingTimer(this ITimerPresenter presenter) => presenter.TimerUseCase.IsPlaying;

        public static IObservable<Unit> GetTimerStartedAsObservable(this ITimerPresenter presenter) => presenter.TimerUseCase.StartedAsObservable;

        public static IObservable<Unit> GetTimerFinishedObservable(this ITimerPresenter presenter) => presenter.TimerUseCase.FinishedAsObservable;

        public static IObservable<float> GetRemainTimeAsObservable(this ITimerPresenter presenter) => presenter.TimerUseCase.RemainTimeAsObservable;

        /// <summary>
        /// Elapsed time is FinishTime minus each remaining value, read at the moment of emission:
        /// after StartTimer(10), a remaining 7.5 gives 2.5 and the final 0 gives 10. Since it
        /// follows the remaining-time stream, nothing is emitted while the timer is paused.
        /// </summary>
        public static IObservable<float> GetElapsedTimeAsObservable(this ITimerPresenter presenter) =>
            presenter.TimerUseCase.RemainTimeAsObservable.Select(remain => presenter.TimerUseCase.FinishTime - remain);

        /// <summary>
        /// FinishTime keeps the seconds from the last Start even after the timer stops or finishes.
        /// </summary>
        public static float GetCurrentFinishTime(this ITimerPresenter presenter) => presenter.TimerUseCase.FinishTime;
    }
}
