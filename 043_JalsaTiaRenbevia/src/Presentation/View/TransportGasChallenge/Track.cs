/*
 * Slides a house area from startPosition to endPosition over trackDuration seconds as soon as it
 * starts, then hands pause handling to the HouseAreaTrack on the same object and removes itself.
 * Opening a dialog stops the tween, and closing it resumes from the current position for the
 * remaining time. The finish event stops the tween with no resume.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Renbevia.Application.UseCase.GetTransportChallengeUseCase;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Presentation.Presenter;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasChallenge
{
	public class Track : MonoBehaviour, IView
	{
		#region Private Variables

		[SerializeField]
		private Vector2 startPosition;
		[SerializeField]
		private Vector2 endPosition;
		private RectTransform RectTransform;

		[SerializeField] 
		private float trackDuration;

		#endregion
		
		#region Private Poperties

		private Vector2 StartPosition => startPosition;
		private Vector2 EndPosition => endPosition; 
		private float TrackDuration => trackDuration;
		private IDisposable MoveDisposable { get; set; }
		/// <summary>
		/// The last tween rate seen, which ResumeMove reads to work out how much time has been
		/// used.
		/// </summary>
		private float RateInstance { get; set; }

		#endregion

		#region MonoBehaviour

		private void Awake()
		{
			RectTransform = GetComponent<RectTransform>();
		}

		private void Start()
		{
			MoveToPositon();

			RegisterPauseDisposable();

			// stop AnimationTrack when endgame
			this.GetPresenter().OnBeginFinishAsObservable().Subscribe( _ =>
			{
				StopMove();
			} ).AddTo( this );
		}

		private void MoveToPositon()
		{
			MoveDisposable = ObservableTween.Tween( 0f, 1f, TrackDuration, onCompleteTween : DoWhenCompleteMove )
				.Subscribe( rate => RectTransform.anchoredPosition = CalcPosition( rate ) )
				.AddTo( this );
		}

		private Vector2 CalcPosition( float rate )
		{
			RateInstance = rate;
			return StartPosition + ( EndPosition - StartPosition ) * rate;
		}

		private void StopMove()
		{
			MoveDisposable?.Dispose();
		}

		private void ResumeMove()
		{
			startPosition = RectTransform.anchoredPosition;
			// A 6 s duration paused at rate 0.5 leaves 3 s, travelled from the current position to
			// the same end.
			trackDuration -= RateInstance * trackDuration;
			MoveToPositon();
		}
		private void RegisterPauseDisposable()
		{
			this.GetPresenter().OnLoadCommonDialogSceneAsObservable().Subscribe( _ =>
			{
				StopMove();
			} ).AddTo( this );

			this.GetPresenter().OnUnloadCommonDialogSceneAsObservable().Subscribe( _ =>
			{
				ResumeMove();
			} ).AddTo( this );
		}

		private void DoWhenCompleteMove()
		{
			GetComponent<HouseAreaTrack>().RegisterPauseDisposable();
			// Destroys only this component, not the GameObject, so the area stays in place and
			// HouseAreaTrack, now registered for pauses, takes over.
			Destroy( this );
		}

		#endregion
	}
}
