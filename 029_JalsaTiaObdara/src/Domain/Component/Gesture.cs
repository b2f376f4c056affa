/*
 * Turns presses on this GameObject into a tap or a swipe in one of four directions, and publishes
 * each as the release position. Start attaches an ObservableEventTrigger: pointer down saves the
 * position and time in shared fields, and pointer up is checked against them. Nothing is emitted
 * while the component is inactive or disabled.
 */
using UnityEngine;
using System;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Obdara.Domain.Component
{
    public class Gesture : MonoBehaviour
    {
	    
        /// <summary>
        /// A release at or after this many seconds since the press emits nothing.
        /// </summary>
        public float    ThresholdSenconds = 1.0f;
        /// <summary>
        /// Per-axis limit: under it on both axes is a tap; at or over it on an axis is a swipe
        /// along that axis.
        /// </summary>
        public float    ThresholdDistance = 100.0f;
        
        public IObservable<Vector2>	OnTouchAsObservable 		        => onTouch;
        public IObservable<Vector2>	OnSwipeDownAsObservable 		    => onSwipeDown;
        public IObservable<Vector2>	OnSwipeUpAsObservable 		        => onSwipeUp;
        public IObservable<Vector2>	OnSwipeRightAsObservable 		    => onSwipeRight;
        public IObservable<Vector2>	OnSwipeLeftAsObservable 		    => onSwipeLeft;
        
        private readonly Subject<Vector2>    onTouch       = new Subject<Vector2>();
        private readonly Subject<Vector2>    onSwipeDown   = new Subject<Vector2>();
        private readonly Subject<Vector2>    onSwipeUp     = new Subject<Vector2>();
        private readonly Subject<Vector2>    onSwipeRight  = new Subject<Vector2>();
        private readonly Subject<Vector2>    onSwipeLeft   = new Subject<Vector2>();
        /// <summary>
        /// Set on pointer down and read on pointer up; beginTime defaults to DateTime's minimum, so
        /// a release with no recorded press counts as too late and is dropped.
        /// </summary>
        private          Vector2             beginPosition = new Vector2();
        private          DateTime            beginTime     = new DateTime();
	    
        void Start()
        {
	        // Touch
            var observableEventTrigger = gameObject.AddComponent<ObservableEventTrigger>();
            observableEventTrigger
                .OnPointerDownAsObservable()
                .Where(_ => isActiveAndEnabled)
                .Select(eventData => eventData.position)
                .Subscribe(position =>
                {
                    beginPosition = position;
                    beginTime = DateTime.Now;
                })
                .AddTo(this);
            
            // Share runs the time check once per release and fans the result out to the
            // classifiers below.
            var onPointerUp = observableEventTrigger
                .OnPointerUpAsObservable()
                .Where(_ => isActiveAndEnabled)
                .Where(eventData => (DateTime.Now - beginTime).TotalSeconds < ThresholdSenconds)
                .Select(eventData => eventData.position)
                .Share();
            
            onPointerUp
                .Where(position => Mathf.Abs(beginPosition.y - position.y) < ThresholdDistance)
                .Where(position => Mathf.Abs(beginPosition.x - position.x) < ThresholdDistance)
                .Subscribe(position => onTouch.OnNext(position))
                .AddTo(this);
            
            // Example: press at (200,500), release at (210,350): dy of 150 fires swipe down, dx of
            // 10 fires nothing horizontal; a diagonal past both limits fires two swipes.
            onPointerUp
                .Where(position => (beginPosition.y > position.y))
                .Where(position => (Mathf.Abs(beginPosition.y - position.y) >= ThresholdDistance))
                .Subscribe(position => onSwipeDown.OnNext(position))
                .AddTo(this);
            
            onPointerUp
                .Where(position => (position.y > beginPosition.y))
                .Where(position => (Mathf.Abs(position.y - beginPosition.y) >= ThresholdDistance))
                .Subscribe(position => onSwipeUp.OnNext(position));
	            
            onPointerUp
                .Where(position => (beginPosition.x > position.x))
                .Where(position => (Mathf.Abs(position.x - beginPosition.x) >= ThresholdDistance))
                .Subscribe(position => onSwipeLeft.OnNext(position));
	            
            onPointerUp
                .Where(position => (position.x > beginPosition.x))
                .Where(position => (Mathf.Abs(position.x - beginPosition.x) >= ThresholdDistance))
                .Subscribe(position => onSwipeRight.OnNext(position));
        }
    }
}
