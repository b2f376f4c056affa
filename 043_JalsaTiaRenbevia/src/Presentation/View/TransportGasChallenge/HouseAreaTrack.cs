/*
 * Moves a house area from the start to the end position over trackDuration seconds once a level
 * change marks it done, then destroys the whole area. The movement is a linear interpolation
 * driven by a 0-to-1 tween. Stopping disposes the tween, and resuming restarts it from the current
 * position over the time still left. Dialog pause and resume are wired only when
 * RegisterPauseDisposable is called, and they act only after IsDoneSet is true.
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
	public class HouseAreaTrack : MonoBehaviour, IView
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
		private float RateInstance { get; set; }
		/// <summary>
		/// Set by a level change; it gates the dialog pause and resume handlers, so a dialog
		/// closing before the area starts leaving cannot start its exit.
		/// </summary>
		private bool IsDoneSet { get; set; }

		#endregion

		#region MonoBehaviour

		private void Awake()
		{
			RectTransform = GetComponent<RectTransform>();
		}

		private void Start()
		{
			// A level change marks this area as done and sends it off to the end position; this
			// subscription is tied to this object's lifetime.
			this.GetPresenter().OnChangeLevelAsObservable().Subscribe( _ =>
			{
				IsDoneSet = true;
				
				MoveToPositon();
			} ).AddTo( this );

			// stop AnimationHouseArea when endgame
			this.GetPresenter().OnBeginFinishAsObservable().Subscribe( _ =>
			{
				StopMove();
			} ).AddTo( this );
		}

		private void MoveToPositon()
		{
			MoveDisposable = ObservableTween.Tween( 0f, 1f, TrackDuration, onCompleteTween : () =>
				{
					Destroy( gameObject );
				} )
				.Subscribe( rate => RectTransform.anchoredPosition = CalcPosition( rate ) )
				.AddTo( this );
		}

		private Vector2 CalcPosition( float rate )
		{
			RateInstance = rate;
			// Linear interpolation: start (0,0), end (200,0) and rate 0.25 give (50,0).
			return StartPosition + ( EndPosition - StartPosition ) * rate;
		}
		
		public void RegisterPauseDisposable()
		{
			// Called by Track once the entry move ends, so these handlers exist only from then on.
			this.GetPresenter().OnLoadCommonDialogSceneAsObservable().Where( _ => IsDoneSet ).Subscribe( _ =>
			{
				StopMove();
			} ).AddTo( this );

			this.GetPresenter().OnUnloadCommonDialogSceneAsObservable().Where( _ => IsDoneSet ).Subscribe( _ =>
			{
				ResumeMove();
			} ).AddTo( this );
		}

		private void StopMove()
		{
			MoveDisposable?.Dispose();
		}

		private void ResumeMove()
		{
			startPosition = RectTransform.anchoredPosition;
			// The duration becomes the time still left: 4 s with the tween at rate 0.5 leaves 2 s,
			// run from the current position to the same end.
			trackDuration -= RateInstance * trackDuration;
			MoveToPositon();
		}

		#endregion
	}
}
