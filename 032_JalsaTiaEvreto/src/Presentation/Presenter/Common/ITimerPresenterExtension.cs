/*
 * Gives every ITimerPresenter timer queries built on its TimerUseCase and FinishTime. Some forward
 * directly, and others derive time-over checks, remaining time and a remaining fraction from the
 * elapsed value.
 */
using System;
using JalsaTia.Evreto.Application.Enumerate;
using UniRx;

namespace JalsaTia.Evreto.Presentation.Presenter.Common
{
    public static class ITimerPresenterExtension
    {
        #region ITimerPresenter
        public static GameStateType GameState(this ITimerPresenter presenter) { return presenter.TimerUseCase.GameState(); }

        public static IObservable<GameStateType> OnChangeGameStateAsObservable(this ITimerPresenter presenter) { return presenter.TimerUseCase.OnChangeGameStateAsObservable(); }

        public static IObservable<float> OnChangeTimerAsObservable(this ITimerPresenter presenter) { return presenter.TimerUseCase.OnChangeTimerAsObservable(); }

        public static IObservable<float> OnTimerStartAsObservable(this ITimerPresenter presenter) { return presenter.TimerUseCase.OnTimerStartAsObservable(); }

        /// <summary>
        /// Emits the first value strictly above FinishTime and then completes; a value exactly
        /// equal to FinishTime does not count.
        /// </summary>
        public static IObservable<float> OnTimerOverAsObservable(this ITimerPresenter presenter) { return presenter.OnChangeTimerAsObservable().Where(x => (x > presenter.FinishTime)).Take(1); }

        public static float GetTimerValue(this ITimerPresenter presenter) { return presenter.TimerUseCase.GetTimerValue(); }

        public static bool IsPause(this ITimerPresenter presenter) { return (presenter.GameState() == GameStateType.Pause); }
        #endregion

        public static float GetRemainingTime(this ITimerPresenter presenter)
        {
            // Clamped at zero, so with FinishTime 60 and a timer of 65 the result is 0, not -5.
            float remainingTime = presenter.FinishTime - presenter.GetTimerValue();
            return (0 <= remainingTime) ? remainingTime : 0;
        }

        public static float GetRemainingTimeRate(this ITimerPresenter presenter)
        {
            // Guards the division below. With FinishTime 60 and 15 left, the rate is 0.25.
            if (presenter.FinishTime <= 0) { return 0; }

            float remainingTime = presenter.GetRemainingTime();
            return (remainingTime / presenter.FinishTime);
        }

        public static bool IsFinished(this ITimerPresenter presenter)
        {
            // A zero or negative FinishTime means the game never counts as finished.
            if (presenter.FinishTime <= 0) { return false; }

            return (presenter.GetTimerValue() > presenter.FinishTime);
        }
    }
}
