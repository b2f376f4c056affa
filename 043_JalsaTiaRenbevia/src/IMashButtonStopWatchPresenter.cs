/*
 * Extension methods that give an IMashButtonStopWatchPresenter its stopwatch controls and
 * readings. Each one forwards unchanged to the presenter's MashButtonStopWacthUseCase, so the
 * timing state lives in that use case and not in the presenter.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Renbevia.Domain.UseCase;

public partial interface IMashButtonStopWatchPresenter: IPresenter
{
}

public static class IMashButtonStopWatchPresenterExtension
{
    /// <summary>
    /// Reads the use case's property rather than calling a method, so every call yields whatever
    /// observable that property returns; the same holds for the max-count stream below.
    /// </summary>
    public static IObservable<float> OnRoundedTimeChangedAsObservable(this IMashButtonStopWatchPresenter presenter)
    {
        return presenter.MashButtonStopWacthUseCase.OnRoundedTimeChangedAsObservable;
    }

    public static IObservable<float> OnReachMaxCountTimeAsObservable(this IMashButtonStopWatchPresenter presenter)
    {
        return presenter.MashButtonStopWacthUseCase.OnReachMaxCountTimeAsObservable;
    }

    public static void StartStopWatch(this IMashButtonStopWatchPresenter presenter)
    {
        presenter.MashButtonStopWacthUseCase.StartStopWatch();
    }

    public static void StopStopWatch(this IMashButtonStopWatchPresenter presenter)
    {
        presenter.MashButtonStopWacthUseCase.StopStopWatch();
    }

    /// <summary>
    /// Returns the value of GetRoundedTime, so the figure a caller gets is the use case's rounded
    /// one and not a raw elapsed time.
    /// </summary>
    public static float GetTime(this IMashButtonStopWatchPresenter presenter)
    {
        return presenter.MashButtonStopWacthUseCase.GetRoundedTime();
    }

    public static float GetMaxTime(this IMashButtonStopWatchPresenter presenter)
    {
        return presenter.MashButtonStopWacthUseCase.GetMaxTime();
    }

    /// <summary>
    /// The value from RateTime is passed through as is; any scaling or range comes from the use
    /// case.
    /// </summary>
    public static float RateTime(this IMashButtonStopWatchPresenter presenter)
    {
        return presenter.MashButtonStopWacthUseCase.RateTime();
    }

    /// <summary>
    /// Pause and Resume only forward; any rule about calling them in pairs is enforced by the use
    /// case, not here.
    /// </summary>
    public static void Pause(this IMashButtonStopWatchPresenter presenter)
    {
        presenter.MashButtonStopWacthUseCase.Pause();
    }

    public static void Resume(this IMashButtonStopWatchPresenter presenter)
    {
        presenter.MashButtonStopWacthUseCase.Resume();
    }

    public static void Resset(this IMashButtonStopWatchPresenter presenter)
    {
        presenter.MashButtonStopWacthUseCase.Resset();
    }
}
