/*
 * Drives the title truck across the screen once the start button is tapped, then hands off to the
 * game. A tween from 0 to 1 eases the rate, and CalcPosition turns that rate into a point between
 * the two serialized positions. TransitionToStartGame is passed to the tween as its last argument.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;
using static UniRx.ObservableTween;

namespace JalsaTia.Renbevia.Presentation.View.Title
{
    public class Truck : MonoBehaviour, IView
    {
        [SerializeField]
        private Vector2 startPosition = default;

        [SerializeField]
        private Vector2 endPosition = default;

        private Vector2 StartPosition => startPosition;

        private Vector2 EndPosition => endPosition;

        private RectTransform RectTransform;

        [SerializeField]
        private float trackDuration;

        private float TrackDuration => trackDuration;

        private void Awake()
        {
            RectTransform = GetComponent<RectTransform>();
        }

        private void Start()
        {
            this.GetPresenter().OnTapButtonStartAsObservable()
                .Subscribe(_ =>
                {
                    GetComponent<Animator>().enabled = true;
                    MoveToPosition();
                }).AddTo(this);
        }

        private void MoveToPosition()
        {
            Tween(
                0f,
                1f,
                TrackDuration,
                EaseType.InCubic,
                LoopType.None,
                this.GetPresenter().TransitionToStartGame)
                .Subscribe(rate =>
                {
                    RectTransform.anchoredPosition = CalcPosition(rate);
                }).AddTo(this);
        }

        private Vector2 CalcPosition(float rate)
        {
            // This is a straight linear blend, and all the easing is in the rate. With start (0,
            // 0) and end (800, 0), a rate of 0.5 gives (400, 0). With InCubic, the rate at half
            // the duration is 0.125, which gives (100, 0).
            return StartPosition + (EndPosition - StartPosition) * rate;
        }
    }
}
