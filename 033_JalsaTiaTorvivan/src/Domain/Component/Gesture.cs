/*
 * Turns pointer down and up events on its GameObject into touch and four-direction swipe
 * notifications. Pointer down records the start position and time. Pointer up counts only when it
 * comes within ThresholdSenconds, and is then shared to five filters that compare the end position
 * with the start. A release within ThresholdDistance on both axes is a touch; a larger move along
 * an axis is a swipe in that direction. The axes are checked separately, so a diagonal move can
 * fire a vertical and a horizontal swipe together. Releases held longer than the time threshold
 * produce nothing.
 */
using System;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Torvivan.Domain.Component
{
    /// <summary>
    /// ジェスチャー.
    /// </summary>
    public class Gesture : MonoBehaviour
    {
        /// <summary>
        /// Shared between the down and up handlers and overwritten on every pointer down, so each
        /// release is measured against the latest press.
        /// </summary>
        private Vector2 beginPosition;

        private DateTime beginTime;

        /// <summary>
        /// スワイプと判定する秒.
        /// </summary>
        public float ThresholdSenconds = 1.0f;

        /// <summary>
        /// スワイプと判定する距離.
        /// </summary>
        public float ThresholdDistance = 100.0f;

        private readonly Subject<Vector2> onTouch = new Subject<Vector2>();

        /// <summary>
        /// タッチ時に通知.
        /// </summary>
        public IObservable<Vector2> OnTouchAsObservable => onTouch;

        private readonly Subject<Vector2> onSwipeDown = new Subject<Vector2>();

        /// <summary>
        /// 下スワイプ.
        /// </summary>
        public IObservable<Vector2> OnSwipeDownAsObservable => onSwipeDown;

        private readonly Subject<Vector2> onSwipeUp = new Subject<Vector2>();

        /// <summary>
        /// 上スワイプ.
        /// </summary>
        public IObservable<Vector2> OnSwipeUpAsObservable => onSwipeUp;

        private readonly Subject<Vector2> onSwipeRight = new Subject<Vector2>();

        /// <summary>
        /// 右スワイプ.
        /// </summary>
        public IObservable<Vector2> OnSwipeRightAsObservable => onSwipeRight;

        private readonly Subject<Vector2> onSwipeLeft = new Subject<Vector2>();

        /// <summary>
        /// 左スワイプ.
        /// </summary>
        public IObservable<Vector2> OnSwipeLeftAsObservable => onSwipeLeft;

        private void Start()
        {
            // The trigger is added in Start, so gestures are detected only after Start has run,
            // and only if EventSystem raycasts hit this object.
            ObservableEventTrigger observableEventTrigger = this.gameObject.AddComponent<ObservableEventTrigger>();

            // Presses are ignored while this component is disabled or inactive, although the
            // trigger stays attached.
            observableEventTrigger.OnPointerDownAsObservable().Where((eventData) => isActiveAndEnabled).Select((eventData) => eventData.position).Subscribe((position) => {
                beginPosition = position;

                beginTime = DateTime.Now;
            }).AddTo(this);

            // Share lets the five filters below use a single subscription to the pointer-up
            // events.
            var stream = observableEventTrigger.OnPointerUpAsObservable().Where((eventData) => isActiveAndEnabled).Where((eventData) => {
                // Uses wall-clock time: with the default 1.0, a release 0.8 seconds after the
                // press passes and one after 1.2 seconds is dropped.
                return (DateTime.Now - beginTime).TotalSeconds < ThresholdSenconds;
            }).Select((eventData) => eventData.position).Share();

            // A touch needs both deltas below the threshold: a move from (0,0) to (40,-60) with
            // threshold 100 is a touch.
            stream.Where((position) => Mathf.Abs(beginPosition.y - position.y) < ThresholdDistance).Where((position) => Mathf.Abs(beginPosition.x - position.x) < ThresholdDistance).Subscribe((position) => {
                onTouch.OnNext(position);
            }).AddTo(this);

            // Event positions grow upward in y, so a lower release is a swipe down: from (0,300)
            // to (0,150) the delta is 150, which is at least 100, so it fires.
            stream.Where((position) => beginPosition.y > position.y).Where((position) => Mathf.Abs(beginPosition.y - position.y) >= ThresholdDistance).Subscribe((position) => {
                onSwipeDown.OnNext(position);
            }).AddTo(this);

            stream.Where((position) => position.y > beginPosition.y).Where((position) => Mathf.Abs(position.y - beginPosition.y) >= ThresholdDistance).Subscribe((position) => {
                onSwipeUp.OnNext(position);
            });

            stream.Where((position) => beginPosition.x > position.x).Where((position) => Mathf.Abs(position.x - beginPosition.x) >= ThresholdDistance).Subscribe((position) => {
                onSwipeLeft.OnNext(position);
            });

            // A move from (0,0) to (150,-150) passes this filter and the swipe-down filter, so it
            // fires both right and down.
            stream.Where((position) => position.x > beginPosition.x).Where((position) => Mathf.Abs(position.x - beginPosition.x) >= ThresholdDistance).Subscribe((position) => {
                onSwipeRight.OnNext(position);
            });
        }
    }
}
