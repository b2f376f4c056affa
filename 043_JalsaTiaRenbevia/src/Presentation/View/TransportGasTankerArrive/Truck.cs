/*
 * Keeps the truck still until the TankerArrive timeline stops. It then enables its Animator and
 * eases the truck from startPosition to endPosition with InCubic timing, starting slowly and
 * speeding up. The presenter's TransitionToNextScene is handed to the tween as a callback, which
 * ties the scene change to this movement. The presenter is reached through this scene's
 * ViewExtension.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using static JalsaTia.Renbevia.Application.Enumerates.TimelineName;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasTankerArrive
{
    public class Truck : MonoBehaviour, IView
    {
        #region Field

        [SerializeField] private Vector2 startPosition;
        [SerializeField] private Vector2 endPosition;
        RectTransform RectTransform;
        [SerializeField] float trackDuration;
        [SerializeField] Animator animator;

        #endregion

        #region Property

        private Vector2 StartPosition => startPosition;
        private Vector2 EndPosition => endPosition;
        private float TrackDuration => trackDuration;
        private Animator Animator => animator; 
        #endregion

        #region View Life-Cycle

        private void Awake()
        {
            RectTransform = GetComponent<RectTransform>();
        }

        private void Start()
        {
            // Start only subscribes here and defers the movement to the timeline's stop
            // notification, so nothing moves if that timeline never stops.
            this.GetPresenter()
            .GetPlayableDirector(TransportGasTankerArriver.TankerArrive)
            .OnBehaviourStopAsObservable()
            .Subscribe(_ =>
            {
                MoveToPosition();
            });
        }

        #endregion

        #region Other Method

        private void MoveToPosition()
        {
            // The Animator is turned on only at this point, so whatever it animates stays idle
            // while the truck waits.
            Animator.enabled = true;
            ObservableExtensions.Subscribe<float>(
                    ObservableTween.Tween(0f, 1f, TrackDuration, ObservableTween.EaseType.InCubic, ObservableTween.LoopType.None, this.GetPresenter().TransitionToNextScene),
                    (rate) =>
                    {
                        RectTransform.anchoredPosition = CalcPosition(rate);
                    })
                .AddTo(this);
        }

        private Vector2 CalcPosition(float rate)
        {
            return StartPosition + (EndPosition - StartPosition)  * rate;
        }

        #endregion
    }
}
