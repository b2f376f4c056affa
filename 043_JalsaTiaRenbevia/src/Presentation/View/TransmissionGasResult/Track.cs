/*
 * Slides this UI element in a straight line from startPosition to endPosition over m_TrackDuration
 * seconds, beginning when the object starts.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.TransmissionGasResult
{
    public class Track : MonoBehaviour, IView
    {
        [SerializeField] private Vector2 startPosition;
        [SerializeField] private Vector2 endPosition;

        private Vector2 StartPosition => startPosition;
        private Vector2 EndPosition => endPosition;
        
        private RectTransform RectTransform;
        
        /// <summary>
        /// Tween length in seconds, read once when the move begins; changing it later does not
        /// affect the running tween.
        /// </summary>
        public float m_TrackDuration;
        
        void Awake()
        {
            // Cached in Awake so it is set before Start begins the tween.
            RectTransform = GetComponent<RectTransform>();
        }
        
        void Start()
        {
            MoveToPosition();
        }
        
        private void MoveToPosition()
        {
            float duration = m_TrackDuration;
            
            ObservableTween.Tween(from: 0f, to: 1f, duration: duration)
                .Subscribe((float rate) =>
                {
                    RectTransform.anchoredPosition = CalcPosition(rate);
                })
                .AddTo(this);
        }
        
        /// <summary>
        /// Linear interpolation by rate in 0..1: start (0,0), end (100,50) and rate 0.5 give
        /// (50,25).
        /// </summary>
        private Vector2 CalcPosition(float rate)
        {
            return startPosition + (EndPosition - StartPosition) * rate;
        }
        
    }
}
