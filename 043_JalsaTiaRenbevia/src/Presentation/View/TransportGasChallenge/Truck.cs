/*
 * Drives a truck across the screen once on start with an in-out cubic eased tween from
 * startPosition to endPosition over trackDuration seconds, and calls the presenter's Tutorial when
 * the tween completes. Unlike the track classes, it has no pause or finish handling.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Renbevia.Application.UseCase.GetTransportChallengeUseCase;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Presentation.Presenter;
using UniRx.Triggers;
using UnityEngine;
using UniRx;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasChallenge
{
    public class Truck : MonoBehaviour, IView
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

        #endregion

        #region MonoBehaviour

        private void Awake()
        {
            RectTransform = GetComponent<RectTransform>();
        }

        private void Start()
        {
            MoveToPositon();
        }

        private void MoveToPositon()
        {
            ObservableTween.Tween( 0f, 1f, TrackDuration, ObservableTween.EaseType.InOutCubic, onCompleteTween :
                    ( this.GetPresenter() ).Tutorial )
                .Subscribe( rate => RectTransform.anchoredPosition = CalcPosition( rate ) )
                .AddTo( this );
        }

        private Vector2 CalcPosition( float rate )
        {
            // rate is the eased tween value, so the motion is slow at both ends; rate 0.5 puts the
            // truck midway between the two positions.
            return StartPosition + ( EndPosition - StartPosition ) * rate;
        }

        #endregion
    }
}
