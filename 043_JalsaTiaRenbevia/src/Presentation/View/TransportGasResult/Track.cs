/*
 * Slides this UI element in a straight line from startPosition to endPosition at a constant rate
 * over m_TrackDuration seconds, starting as soon as the object starts. Awake caches the
 * RectTransform that every tween step writes.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using EaseType = UniRx.ObservableTween.EaseType;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasResult
{
    public class Track : MonoBehaviour, IView
    {
        #region Field

        [SerializeField] private Vector2 startPosition;
        [SerializeField] private Vector2 endPosition;
        /// <summary>
        /// This field is public, so Unity serializes it and other code can change it. Its value is
        /// read when Start begins the tween.
        /// </summary>
        public float m_TrackDuration;

        #endregion

        #region Property

        private Vector2 StartPosition => startPosition;
        private Vector2 EndPosition => endPosition;
        RectTransform RectTransform { get; set; }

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

        private void MoveToPosition()
        {
            ObservableExtensions.Subscribe<float>(
                    ObservableTween.Tween(0f, 1f, m_TrackDuration, EaseType.Linear, ObservableTween.LoopType.None),
                    (rate) =>
                    {
                        RectTransform.anchoredPosition = CalcPosition(rate);
                    })
                .AddTo(this);
        }

        /// <summary>
        /// Linear interpolation: start (0,0), end (100,50) and rate 0.5 give (50,25).
        /// </summary>
        private Vector2 CalcPosition(float rate)
        {
            return startPosition + (EndPosition - StartPosition) * rate;
        }

        #endregion
    }
}
