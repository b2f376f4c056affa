/*
 * Eases this tanker's UI element from startPosition to endPosition with OutCubic timing over
 * trackDuration seconds, beginning in Start. Awake runs first and caches the RectTransform that
 * every tween step writes to.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasTankerArrive
{
    public class Tanker : MonoBehaviour, IView
    {
        #region Field

        [SerializeField] private Vector2 startPosition;
        [SerializeField] private Vector2 endPosition;
        /// <summary>
        /// This field is not serialized; Awake fills it through GetComponent, so without a
        /// RectTransform on the object the tween callback would hit null.
        /// </summary>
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

        private void MoveToPosition()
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
        /// Example: start (-300,0), end (0,0) and rate 0.5 give (-150,0); rate 1 lands exactly on
        /// the end point.
        /// </summary>
        private Vector2 CalcPosition(float rate)
        {
            return StartPosition + (EndPosition - StartPosition)  * rate;
        }

        #endregion
    }
}
