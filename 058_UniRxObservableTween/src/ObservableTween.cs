/*
 * Turns eased interpolation into frame-driven observables. The core float Tween counts game time
 * on each update, maps the elapsed share through Ease and emits the interpolated value. The Func
 * overloads read their bounds only when subscribed, and the vector and generic overloads run a
 * 0-to-1 core tween and interpolate their own bounds with it. LoopType.Repeat restarts the clock
 * and never completes; the other loop types end on the last frame.
 */
using System;
using UnityEngine;

namespace UniRx
{
    /// <summary>
    /// Tweens as observables: each frame emits the eased value between from and to, ending on to
    /// after duration seconds of game time.
    /// </summary>
    public static class ObservableTween
    {
        public enum EaseType
        {
            Linear,
            InQuadratic,
            OutQuadratic,
            InBack,
            OutBack,
            OutSine,
            InOutSine,
            InQuartic,
            EaseInOutQuad,
            OutSinusoidal,
            OutCubic,
            OutCircular,
            InOutCircular,
            OutExponential,
            QuartOut,
            InCubic,
            InOutCubic,
            /// <summary>
            /// These aliases share their target's value, so Ease treats them as the same curve.
            /// </summary>
            EaseOutCirc = OutCircular,
            InOutQuadratic = EaseInOutQuad,
            InOutQuad = EaseInOutQuad,
        }

        public enum LoopType
        {
            None,
            Once,
            Repeat,
        }

        /// <summary>
        /// onCompleteTween runs once, when the last value has been emitted.
        /// </summary>
        public static IObservable<float> Tween(float from, float to, float duration, EaseType easeType = EaseType.Linear, LoopType loopType = LoopType.None, Action onCompleteTween = null)
        {
            return Observable.Create<float>(observer =>
            {
                // elapsed is created inside Create, so each subscriber runs its own clock;
                // disposing the subscription disposes the EveryUpdate subscription returned here,
                // which stops the tween.
                var elapsed = 0f;
                return Observable.EveryUpdate().Subscribe(_ =>
                {
                    elapsed += Time.deltaTime;
                    // Example: from 0 to 10 over 2 s, linear, after 0.5 s gives rate 0.25 and the
                    // value 2.5. A zero or negative duration jumps to rate 1 on the first frame.
                    // The first emission already includes one frame's deltaTime.
                    var rate = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
                    observer.OnNext(from + (to - from) * Ease(easeType, rate));
                    // With Repeat the last frame emits the end value and the clock restarts, so
                    // onCompleteTween never runs and the sequence never completes.
                    if (rate >= 1f && loopType == LoopType.Repeat)
                    {
                        elapsed = 0f;
                    }
                    else if (rate >= 1f)
                    {
                        onCompleteTween?.Invoke();
                        observer.OnCompleted();
                    }
                });
            });
        }

        /// <summary>The bounds and the duration are read when the tween is subscribed.</summary>
        public static IObservable<float> Tween(Func<float> from, Func<float> to, Func<float> duration, EaseType easeType = EaseType.Linear, LoopType loopType = LoopType.None, Action onCompleteTween = null)
        {
            return Observable.Defer(() => Tween(from(), to(), duration(), easeType, loopType, onCompleteTween));
        }

        public static IObservable<Vector2> Tween(Func<Vector2> from, Func<Vector2> to, Func<float> duration, EaseType easeType = EaseType.Linear, LoopType loopType = LoopType.None, Action onCompleteTween = null)
        {
            return Observable.Defer(() =>
            {
                var a = from();
                var b = to();
                // Overshooting easings such as InBack and OutBack give t outside 0 to 1, so the
                // vector leaves the segment between a and b.
                return Tween(0f, 1f, duration(), easeType, loopType, onCompleteTween).Select(t => a + (b - a) * t);
            });
        }

        /// <summary>A tween between the values from and to give when subscribed (float or a vector).</summary>
        public static IObservable<T> Tween<T>(Func<T> from, Func<T> to, float duration, EaseType easeType = EaseType.Linear, LoopType loopType = LoopType.None, Action onCompleteTween = null)
        {
            return Observable.Defer(() =>
            {
                // dynamic resolves + and * at runtime for T. For an int T, the product with the
                // float t is a float that is converted back to T, so 0 to 10 at t 0.25 gives 2.
                dynamic start = from(), end = to();
                return Tween(0f, 1f, duration, easeType, loopType, onCompleteTween).Select(t => (T)(start + (end - start) * t));
            });
        }

        /// <summary>A tween between two numbers of type T (vectors take the overloads of their own).</summary>
        public static IObservable<T> Tween<T>(T from, T to, float duration, EaseType easeType = EaseType.Linear, LoopType loopType = LoopType.None, Action onCompleteTween = null) where T : struct, IConvertible
        {
            return Tween(() => from, () => to, duration, easeType, loopType, onCompleteTween);
        }

        internal static float Ease(EaseType easeType, float t)
        {
            switch (easeType)
            {
                case EaseType.InQuadratic:
                    return t * t;
                case EaseType.OutQuadratic:
                    return t * (2f - t);
                case EaseType.InBack:
                    // Worked value: t 0.5 gives 0.25 × (1.35079 − 1.70158) ≈ −0.088, so InBack
                    // first dips below from, yet it still reaches 1 at t 1. OutBack mirrors it, at
                    // about 1.088 for t 0.5.
                    return t * t * (2.70158f * t - 1.70158f);
                case EaseType.OutBack:
                    return 1f + (t - 1f) * (t - 1f) * (2.70158f * (t - 1f) + 1.70158f);
                case EaseType.OutSine:
                case EaseType.OutSinusoidal:
                    return Mathf.Sin(t * Mathf.PI / 2f);
                case EaseType.InOutSine:
                    return (1f - Mathf.Cos(t * Mathf.PI)) / 2f;
                case EaseType.InQuartic:
                    return t * t * t * t;
                case EaseType.OutCubic:
                    return 1f - (1f - t) * (1f - t) * (1f - t);
                case EaseType.InCubic:
                    return t * t * t;
                case EaseType.InOutCubic:
                    return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
                case EaseType.EaseInOutQuad:
                    // t 0.25 gives 0.125 and t 0.75 gives 0.875; both halves meet at 0.5 when t is
                    // 0.5.
                    return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case EaseType.OutCircular:
                    return Mathf.Sqrt(1f - (t - 1f) * (t - 1f));
                case EaseType.InOutCircular:
                    return t < 0.5f ? (1f - Mathf.Sqrt(1f - 4f * t * t)) / 2f : (1f + Mathf.Sqrt(1f - (2f - 2f * t) * (2f - 2f * t))) / 2f;
                case EaseType.OutExponential:
                    // Without the t ≥ 1 branch the end would be 1 − 2^−10 ≈ 0.999, and the tween
                    // would stop just short of to.
                    return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
                case EaseType.QuartOut:
                    return 1f - (1f - t) * (1f - t) * (1f - t) * (1f - t);
                // Linear, and any value not listed, returns t unchanged.
                default:
                    return t;
            }
        }

        public static IObservable<Vector2> Tween(Vector2 from, Vector2 to, float duration, EaseType easeType = EaseType.Linear, LoopType loopType = LoopType.None)
        {
            return Tween(0f, 1f, duration, easeType, loopType).Select(t => from + (to - from) * t);
        }

        /// <summary>
        /// No loop type is taken, so this overload runs once and completes; neither it nor the
        /// Vector2 overload above takes onCompleteTween.
        /// </summary>
        public static IObservable<Vector3> Tween(Vector3 from, Vector3 to, float duration, EaseType easeType = EaseType.Linear)
        {
            return Tween(0f, 1f, duration, easeType).Select(t => from + (to - from) * t);
        }
    }
}
