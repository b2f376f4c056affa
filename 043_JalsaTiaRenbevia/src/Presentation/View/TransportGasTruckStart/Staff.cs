/*
 * Slides a staff figure from startPosition to endPosition with OutCubic timing over trackDuration
 * seconds, but only once the StaffReady timeline begins playing. The truck start Truck starts that
 * timeline from its own tween callback, so the staff moves after the truck. Awake caches the
 * RectTransform that the tween writes.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using TimelineName = JalsaTia.Renbevia.Application.Enumerates.TimelineName;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasTruckStart
{
    public class Staff : MonoBehaviour, IView
    {
        #region Field

        [SerializeField] private Vector2 startPosition;
        [SerializeField] private Vector2 endPosition;
        RectTransform RectTransform;
        [SerializeField] float trackDuration;

        #endregion

        #region Property

        private Vector2 StartPosition => startPosition;
        private Vector2 EndPosition => endPosition;
        private float TrackDuration => trackDuration;

        #endregion

        #region View Life-Cycle

        private void Awake()
        {
            RectTransform = GetComponent<RectTransform>();
        }

        private void Start()
        {
            // This listens for play rather than stop, so the slide runs alongside the timeline
            // instead of after it; each play notification starts another tween.
            this.GetPresenter()
                .GetPlayableDirector(TimelineName.TransportGasTruckStart.StaffReady)
                .OnBehaviourPlayAsObservable()
                .Subscribe(_ =>
                {
                    MoveToPosition();
                });
        }

        #endregion

        #region Other Method

        public void MoveToPosition()
        {
            ObservableExtensions.Subscribe<float>(
                    ObservableTween.Tween(0f, 1f, TrackDuration, ObservableTween.EaseType.OutCubic, ObservableTween.LoopType.None),
                    (rate) =>
                    {
                        RectTransform.anchoredPosition = CalcPosition(rate);
                    })
                .AddTo(this);
        }

        /// <summary>
        /// Example: start (0,-100), end (0,0) and rate 0.5 give (0,-50).
        /// </summary>
        private Vector2 CalcPosition(float rate)
        {
            return StartPosition + (EndPosition - StartPosition)  * rate;
        }

        #endregion
    }
}
