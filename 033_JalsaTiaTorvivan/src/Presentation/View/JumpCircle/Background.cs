/*
 * Scrolls a UI element left in an endless linear loop while the game is in its play state. Awake
 * records the element's width and starting anchored position. The play-state stream starts the
 * tween, and the result-state stream disposes it, which stops the scroll.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using System;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Torvivan.Presentation.View;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircle
{
    public class Background
        : MonoBehaviour, IView
    {
        [SerializeField] private float duration;

        private float Duration
        {
            get
            {
                return duration;
            }
        }

        private float Width { get; set; }

        private Vector2 BaseAnchoredPosition { get; set; }

        private IDisposable TweenDisposable { get; set; }

        private void Awake()
        {
            // Measured once in Awake, so later size changes do not alter the scroll distance.
            Width = GetComponent<RectTransform>().rect.size.x;
            BaseAnchoredPosition = GetComponent<RectTransform>().anchoredPosition;
        }

        private void Start()
        {
            this.GetPresenter().OnChangeGameStatePlayObservable().Subscribe(_ =>
            {
                TweenDisposable = Move();
            });
            
            this.GetPresenter().OnChangeGameStateResultObservable().Subscribe(_ =>
            {
                TweenDisposable.Dispose();
            });
        }

        private IDisposable Move()
        {
            // Each Duration-second cycle moves x from the base to base minus half the width, then
            // Repeat restarts at the base; e.g. width 1600 at x 0 runs 0 to -800 and snaps back to
            // 0.
            return ObservableTween.Tween(BaseAnchoredPosition, new Vector2(BaseAnchoredPosition.x - Width / 2.0f, BaseAnchoredPosition.y), Duration, ObservableTween.EaseType.Linear, ObservableTween.LoopType.Repeat).Subscribe(tweenPosition =>
            {
                GetComponent<RectTransform>().anchoredPosition = tweenPosition;
            });
        }
    }
}
