/*
 * Moves this UI element from startPosition to endPosition over trackDuration seconds with an
 * OutCubic ease, so it travels fast at first and slows into the end point. Start runs the move
 * once, and Awake caches the RectTransform it writes.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasResult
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
            // AddTo(this) disposes the tween subscription when this GameObject is destroyed, so
            // the callback stops writing to its RectTransform.
            ObservableExtensions.Subscribe<float>(
                    ObservableTween.Tween(0f, 1f, TrackDuration, ObservableTween.EaseType.OutCubic, ObservableTween.LoopType.None),
                    (rate) =>
                    {
                        RectTransform.anchoredPosition = CalcPosition(rate);
                    })
                .AddTo(this);
        }

        /// <summary>
        /// The eased rate scales the offset: rate 0.25 with start (0,0) and end (200,0) gives
        /// (50,0).
        /// </summary>
        private Vector2 CalcPosition(float rate)
        {
            return StartPosition + (EndPosition - StartPosition)  * rate;
        }

        #endregion
    }
}
