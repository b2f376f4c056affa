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
        public static void StartTimer(this ITimerPresenter presenter, float seconds)
        {
            presenter.TimerUseCase.Start(seconds);
        }

        public static IObservable<Unit> GetTimerStartedAsObservable(this ITimerPresenter presenter)
        {
            return presenter.TimerUseCase.StartedAsObservable;
        }

        /// <summary>Seconds left, once at the start and then every frame until 0.</summary>
        public static IObservable<float> GetRemainTimeAsObservable(this ITimerPresenter presenter)
        {
            return presenter.TimerUseCase.RemainTimeAsObservable;
        }

        public static IObservable<Unit> GetTimerFinishedObservable(this ITimerPresenter presenter)
        {
            return presenter.TimerUseCase.FinishedAsObservable;
        }

        /// <summary>The length of the timer last started, in seconds.</summary>
        public static float GetCurrentFinishTime(this ITimerPresenter presenter)
        {
            return presenter.TimerUseCase.FinishTime;
        }
    }
}
