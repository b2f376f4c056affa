/*
 * Moves a gas cloud's track from its scene position straight down to the pipe's height with an
 * ease-out tween, then gives it an Animator whose Move trigger takes it into the pipe.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.MiningGas
{
    public class GasTrack : MonoBehaviour, IView
    {
        private Vector2 StartPosition { get; set; }
        private Vector2 EndPosition { get; set; }
        private RectTransform RectTransform { get; set; }
        
        [SerializeField] private RuntimeAnimatorController animatorController;
        private readonly int MoveAnimationHash = Animator.StringToHash("Move");
        /// <summary>
        /// Target anchored y; x stays at the starting x.
        /// </summary>
        private readonly int PipePosY = -67;

        [SerializeField] private float trackDuration;
        private RuntimeAnimatorController AnimatorController => animatorController;
        private float TrackDuration => trackDuration;

        private void Awake()
        {
            RectTransform = GetComponent<RectTransform>();
        }

        /// <summary>
        /// Positions are captured here, so MoveToPosition relies on Start having run; before that
        /// both are zero.
        /// </summary>
        private void Start()
        {
            StartPosition = RectTransform.anchoredPosition;
            EndPosition = new Vector2(StartPosition.x, PipePosY);
        }
        
        public void MoveToPosition(Action onComplete = null)
        {
            // Delegate combination: the tween gets the caller's action followed by MoveInPipe, or
            // MoveInPipe alone when none is passed.
            onComplete += MoveInPipe;
            ObservableTween.Tween(0.0f, 1.0f, TrackDuration, ObservableTween.EaseType.OutCubic, ObservableTween.LoopType.None, onComplete)
                .Subscribe(rate =>
                {
                    RectTransform.anchoredPosition = CalcPosition(rate);
                })
                .AddTo(this);
        }

        /// <summary>
        /// Linear interpolation on the eased rate: from (120, 300) to the pipe at rate 0.5 the
        /// result is (120, 116.5).
        /// </summary>
        private Vector2 CalcPosition(float rate)
        {
            return StartPosition + (EndPosition - StartPosition) * rate;  
        }

        public void OnReachDestination()
        {
            this.GetPresenter().PickedGas();
        }

        /// <summary>
        /// The Animator is added at runtime, so the track has none until this runs.
        /// </summary>
        private void MoveInPipe()
        {
            Animator animator = gameObject.AddComponent<Animator>();
            animator.runtimeAnimatorController = AnimatorController;
            animator.SetTrigger(MoveAnimationHash);
        }
    }
}
