/*
 * Eases the truck from startPosition to endPosition with OutCubic timing as soon as it starts, and
 * hands the tween a callback that plays the StaffReady timeline. The Staff view waits for that
 * timeline's play event, so this truck's movement is what sets the staff going.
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
    public class Truck : MonoBehaviour, IView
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
            MoveToPosition();
        }

        #endregion

        #region Other Method

        public void MoveToPosition()
        {
            // AddTo(this) ends the subscription when this object is destroyed, which stops writes
            // to the cached RectTransform.
            ObservableExtensions.Subscribe<float>(
                    ObservableTween.Tween(0f, 1f, TrackDuration, ObservableTween.EaseType.OutCubic, ObservableTween.LoopType.None, () => {
                        this.GetPresenter().GetPlayableDirector(TimelineName.TransportGasTruckStart.StaffReady).Play();
                    }),
                    (rate) =>
                    {
                        RectTransform.anchoredPosition = CalcPosition(rate);
                    })
                .AddTo(this);
        }

        /// <summary>
        /// Rate 0 returns StartPosition and rate 1 returns EndPosition exactly; values in between
        /// are proportional.
        /// </summary>
        private Vector2 CalcPosition(float rate)
        {
            return StartPosition + (EndPosition - StartPosition)  * rate;
        }

        #endregion
    }
}
