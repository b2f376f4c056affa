using System;
using UniRx;
using UnityEngine;

namespace JalsaTia.Evreto.Utility
{
    /// <summary>
    /// Tweens of any value that adds and scales (float, int, vectors, Color) on a clock of the caller's choice.
    /// </summary>
    public static class ObservableTweenEx
    {
        /// <summary>
        /// Each frame emits the eased value by the time timer (Time.time by default) has run since the start;
        /// onStepComplete runs at the end of each round, and a Repeat tween starts the next one.
        /// </summary>
        public static IObservable<T> Tween<T>(this T start, T finish, float duration, ObservableTween.EaseType easeType = ObservableTween.EaseType.Linear, ObservableTween.LoopType loopType = ObservableTween.LoopType.None, Action onStepComplete = null, Func<float> timer = null) where T : struct
        {
            timer = timer ?? (() => Time.time);
            return Observable.Create<T>(observer =>
            {
                var begin = timer();
                return Observable.EveryUpdate().Subscribe(_ =>
                {
                    var rate = duration > 0f ? Mathf.Clamp01((timer() - begin) / duration) : 1f;
                    dynamic a = start, b = finish;
                    observer.OnNext((T)(a + (b - a) * ObservableTween.Ease(easeType, rate)));
                    if (rate < 1f)
                    {
                        return;
                    }

                    onStepComplete?.Invoke();
                    if (loopType == ObservableTween.LoopType.Repeat)
                    {
                        begin = timer();
                    }
                    else
                    {
                        observer.OnCompleted();
                    }
                });
            });
        }
    }
}
