/*
 * Enables the high-score stamp's Animator after the stars have appeared. The first evaluation
 * schedules a timer, and the first high-score value sets the flag that the timer checks when it
 * fires.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.PribeTia.Presentation.View.UdonResult
{
    public class HighScoreStamp : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField]
        private Animator animator;

        private bool isAnimation;
        
        private readonly float PLAY_DELAY_TIME = 1;

        protected override void Start()
        {
            this.isAnimation = false;
            this.GetPresenter().OnEvaluationAsObservable()
                .Take(1)
                .Subscribe(x =>{
                    Process(x);
                })
                .AddTo(this);
            this.GetPresenter().OnIsHighScoreAsObservable()
                .Take(1)
                .Subscribe(x => {
                    this.isAnimation = x;
                })
                .AddTo(this);
        }

        private void Process(int star)
        {
            // Waits for every star plus one second. With a StarAppearTime of 0.5 and 3 stars, the
            // delay is 1.5 + 1 = 2.5 s.
            var t = this.GetPresenter().StarAppearTime * star;

            // If the flag is still false when the timer fires, including when no high-score value
            // has arrived yet, the stamp never plays.
            Observable.Timer(TimeSpan.FromSeconds(t + this.PLAY_DELAY_TIME))
                .Where(x => isAnimation)
                .Subscribe(x =>
                {
                    this.animator.enabled = true;
                })
                .AddTo(this.gameObject);
        }
    }
}
