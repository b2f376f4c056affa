/*
 * Slides a UI element in a straight line from startPosition to endPosition over m_TrackDuration
 * seconds. It waits for the presenter's begin-move signal. Awake caches the RectTransform before
 * Start subscribes, so the tween never runs without it. Subscriptions are bound to this object's
 * lifetime with AddTo.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Presentation.Presenter;

using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UniRx;

namespace JalsaTia.Renbevia.Presentation.View.LoadedOnTanker
{
	public class Track : MonoBehaviour, IView
	{
		[SerializeField]
		private Vector2 startPosition;

		[SerializeField]
		private Vector2 endPosition;

		Vector2 StartPosition { get { return startPosition; } }
		Vector2 EndPosition { get { return endPosition; } }

		RectTransform RectTransform;
        /// <summary>
        /// Tween length in seconds.
        /// </summary>
        public float m_TrackDuration;

        void Awake()
		{
			RectTransform = GetComponent<RectTransform>();
		}

        private void Start()
        {
			this.GetPresenter().OnBeginMoveTankerAsObservable().Subscribe(_ => {
				// A move starts on each begin-move signal. A second signal starts another tween
				// while the first may still be running.
				MoveToPosition();
			}).AddTo(this);
		}

        private void MoveToPosition()
		{
			// Rate goes linearly from 0 to 1 over the duration, and each value sets the anchored
			// position.
			ObservableTween.Tween(0, 1, m_TrackDuration, ObservableTween.EaseType.Linear)
				.Subscribe(rate =>
				{
					RectTransform.anchoredPosition = CalcPosition(rate);
				})
				.AddTo(this);
		}

		/// <summary>
		/// 座標を割合に基づいて算出する
		/// </summary>
		/// <param name="rate">割合</param>
		/// <returns>座標</returns>
		Vector2 CalcPosition(float rate)
		{
			// Linear interpolation: start (0,0), end (100,0) and rate 0.5 give (50,0).
			return startPosition + (EndPosition - StartPosition) * rate;
		}
	}
}
