/*
 * Turns pointer presses and releases on its GameObject into gesture streams. On press it records
 * the position and the wall-clock time. On release it drops the event if the press lasted
 * ThresholdSenconds or longer, then sorts the release position against the press position using
 * ThresholdDistance. Short movements count as a touch; longer ones count as a swipe in each
 * direction they cover. Subscribers listen on the public observables, which forward the private
 * subjects.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.SolraRio.Domain.Component
{
    public class Gesture : MonoBehaviour
    {
        /// <summary>
        /// Maximum press length in seconds; a release at or past this length produces no touch and
        /// no swipe.
        /// </summary>
        public float ThresholdSenconds = 1f;

        /// <summary>
        /// Pixel distance between the press and release positions that splits a touch from a swipe,
        /// checked on each axis on its own.
        /// </summary>
        public float ThresholdDistance = 100f;

        public IObservable<Vector2> OnTouchAsObservable => this.onTouch;

        public IObservable<Vector2> OnSwipeDownAsObservable => this.onSwipeDown;

        public IObservable<Vector2> OnSwipeUpAsObservable => this.onSwipeUp;

        public IObservable<Vector2> OnSwipeRightAsObservable => this.onSwipeRight;

        public IObservable<Vector2> OnSwipeLeftAsObservable => this.onSwipeLeft;

        private readonly Subject<Vector2> onTouch = new Subject<Vector2>();

        private readonly Subject<Vector2> onSwipeDown = new Subject<Vector2>();

        private readonly Subject<Vector2> onSwipeUp = new Subject<Vector2>();

        private readonly Subject<Vector2> onSwipeRight = new Subject<Vector2>();

        private readonly Subject<Vector2> onSwipeLeft = new Subject<Vector2>();

        /// <summary>
        /// Set by the most recent pointer down and read by every release filter, so overlapping
        /// pointers share and overwrite it.
        /// </summary>
        private Vector2 beginPosition;

        /// <summary>
        /// Default DateTime.MinValue before any press, so a release with no press fails the time
        /// filter.
        /// </summary>
        private DateTime beginTime;

        private void Start()
        {
            // Adds the event trigger at run time, so gestures are only seen after Start has run.
            var eventTrigger = base.gameObject.AddComponent<ObservableEventTrigger>();

            eventTrigger.OnPointerDownAsObservable()
                .TakeUntilDestroy(this)
                .Select(eventData => eventData.position)
                .Subscribe(position =>
                {
                    this.beginPosition = position;
                    this.beginTime = DateTime.Now;
                })
                .AddTo(this);

            // Share lets the five direction pipelines below reuse one upstream subscription to
            // pointer up instead of creating five.
            var endPosition = eventTrigger.OnPointerUpAsObservable()
                .TakeUntilDestroy(this)
                .Where(eventData => (DateTime.Now - this.beginTime).TotalSeconds < ThresholdSenconds)
                .Select(eventData => eventData.position)
                .Share();

            // Touch only when both axis differences are under ThresholdDistance; a 100-pixel move
            // with the default threshold is no longer a touch.
            endPosition
                .Where(position => Mathf.Abs(this.beginPosition.y - position.y) < this.ThresholdDistance)
                .Where(position => Mathf.Abs(this.beginPosition.x - position.x) < this.ThresholdDistance)
                .Subscribe(position => this.onTouch.OnNext(position))
                .AddTo(this);

            // Swipe down means the release y is lower than the press y. For example, a press at
            // (0,300) and a release at (50,150) within one second gives a y difference of 150,
            // which is at least 100, so swipe down fires. The x difference is 50, so no horizontal
            // swipe fires, and no touch fires either.
            endPosition
                .Where(position => this.beginPosition.y > position.y)
                .Where(position => Mathf.Abs(this.beginPosition.y - position.y) >= this.ThresholdDistance)
                .Subscribe(position => this.onSwipeDown.OnNext(position))
                .AddTo(this);

            endPosition
                .Where(position => position.y > this.beginPosition.y)
                .Where(position => Mathf.Abs(position.y - this.beginPosition.y) >= this.ThresholdDistance)
                .Subscribe(position => this.onSwipeUp.OnNext(position));

            // The axes are tested on their own, so a long diagonal release can fire one vertical
            // and one horizontal swipe together.
            endPosition
                .Where(position => this.beginPosition.x > position.x)
                .Where(position => Mathf.Abs(position.x - this.beginPosition.x) >= this.ThresholdDistance)
                .Subscribe(position => this.onSwipeLeft.OnNext(position));

            endPosition
                .Where(position => position.x > this.beginPosition.x)
                .Where(position => Mathf.Abs(position.x - this.beginPosition.x) >= this.ThresholdDistance)
                .Subscribe(position => this.onSwipeRight.OnNext(position));
        }
    }
}
