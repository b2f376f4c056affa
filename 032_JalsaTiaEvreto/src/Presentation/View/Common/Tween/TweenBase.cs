/*
 * Base class for inspector-configured tweens. Play builds an observable from the serialized start
 * value, finish value, duration, easing, loop type and timer. Each value goes to the subclass's
 * OnUpdate and is then republished, and start, step-complete and complete notifications are raised
 * through subjects. The subscription is stored so Stop can dispose it, and AddTo ties it to this
 * object's lifetime.
 */
using System;
using UniRx;
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Utility;

namespace JalsaTia.Evreto.Presentation.View.Common.Tween
{
    /// <summary>
    /// Tween基底クラス
    /// </summary>
    /// <typeparam name="T">変化させる値の型(integer, float, Vector, Color など)</typeparam>
    public abstract partial class TweenBase<T> : MonoBehaviour, IView where T : struct
    {
        public bool PlayOnStart;
        public T StartValue;
        public T FinishValue;
        public float Duration;
        public UniRx.ObservableTween.EaseType EaseType;
        public UniRx.ObservableTween.LoopType LoopType;
        public TimerType TimerType;

        private readonly Subject<Unit> onStartSubject = new Subject<Unit>();
        private readonly Subject<T> onUpdateSubject = new Subject<T>();
        private readonly Subject<Unit> onStepCompleteSubject = new Subject<Unit>();
        private readonly Subject<Unit> onCompleteSubject = new Subject<Unit>();

        /// <summary>
        /// Holds the subscription from the most recent Play; Stop disposes only this one.
        /// </summary>
        private IDisposable disposableTween = null;

        protected abstract void OnUpdate(T value);

        public void Play()
        {
            this.disposableTween = this.TweenAsObservable()
                .Subscribe(this.OnNext, this.OnCompleted)
                .AddTo(this);

            // Start subscribers are notified only after the tween subscription exists.
            this.OnStart();
        }

        public void Stop()
        {
            this.disposableTween.Dispose();
        }

        public IObservable<Unit> OnStartAsObservable() => this.onStartSubject.AsObservable();

        public IObservable<T> OnUpdateAsObservable() => this.onUpdateSubject.AsObservable();

        public IObservable<Unit> OnStepCompleteAsObservable() => this.onStepCompleteSubject.AsObservable();

        public IObservable<Unit> OnCompleteAsObservable() => this.onCompleteSubject.AsObservable();

        /// <summary>
        /// Unity runs Start after every Awake, so subclasses have cached their targets before the
        /// first OnUpdate.
        /// </summary>
        private void Start()
        {
            if (this.PlayOnStart)
            {
                this.Play();
            }
        }

        private IObservable<T> TweenAsObservable()
        {
            return ObservableTweenEx.Tween(this.StartValue, this.FinishValue, this.Duration, this.EaseType, this.LoopType, this.OnStepComplete, this.GetTimer());
        }

        private void OnStart()
        {
            this.onStartSubject.OnNext(Unit.Default);
        }

        private void OnNext(T value)
        {
            // The subclass applies the value first, so update subscribers see a value that is
            // already on the object.
            this.OnUpdate(value);
            this.onUpdateSubject.OnNext(value);
        }

        private void OnStepComplete()
        {
            this.onStepCompleteSubject.OnNext(Unit.Default);
        }

        private void OnCompleted()
        {
            // Raised only from the tween's completion. Disposing through Stop ends the tween
            // without this notification.
            this.onCompleteSubject.OnNext(Unit.Default);
        }
    }
}
