/*
 * Sweeps the wipe element from startPosition to endPosition over trackDuration seconds with
 * InOutCubic easing, slow at both ends and fastest in the middle, starting in Start. Awake caches
 * the RectTransform that the tween writes to.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.Wipe
{
    public class Wipe : MonoBehaviour, IView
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

        private void MoveToPosition()
        {
            // AddTo(this) drops the subscription when the object is destroyed, so a scene change
            // in the middle of a sweep stops the writes.
            ObservableExtensions.Subscribe<float>(
                    ObservableTween.Tween(0f, 1f, TrackDuration, ObservableTween.EaseType.InOutCubic, ObservableTween.LoopType.None),
                    (rate) =>
                    {
                        RectTransform.anchoredPosition = CalcPosition(rate);
                    })
                .AddTo(this);
        }

        /// <summary>
        /// Example: start (-1000,0), end (1000,0) and rate 0.5 give (0,0).
        /// </summary>
        private Vector2 CalcPosition(float rate)
        {
            return StartPosition + (EndPosition - StartPosition)  * rate;
        }

        #endregion
    }
}
