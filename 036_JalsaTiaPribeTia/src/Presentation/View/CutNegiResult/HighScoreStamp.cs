/*
 * Turns on a high-score stamp animation after the star presentation, but only when the presenter
 * reports a high score. Start keeps the first evaluation value and the first high-score flag.
 * Process waits for every star to appear plus one more second, then enables the Animator if the
 * flag is true by then.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.PribeTia.Presentation.View.CutNegiResult
{
    /// <summary>
    /// ハイスコアスタンプビュー
    /// </summary>
    public class HighScoreStamp : UIBehaviour, IView
    {
        /// <summary>
        /// アニメーター
        /// </summary>
        [SerializeField] private Animator animator;

        /// <summary>
        /// アニメーションか否か
        /// </summary>
        private bool isAnimation;

        /// <summary>
        /// 4番目の星が出るまでの猶予
        /// </summary>
        private readonly float PLAY_DELAY_TIME = 1.0f;

        protected override void Start()
        {
            isAnimation = false;

            this.GetPresenter()
                .OnEvaluationAsObservable()
                .Take(1)
                .Subscribe(x => Process(x))
                .AddTo(this);

            this.GetPresenter()
                .OnIsHighScoreAsObservable()
                .Take(1)
                .Subscribe(x => isAnimation = x)
                .AddTo(this);
        }

        /// <summary>
        /// 演出開始
        /// </summary>
        /// <param name="star">星の個数</param>
        private void Process(int star)
        {
            // The wait grows with the star count: with StarAppearTime 0.5 and 3 stars, the timer
            // fires at 1.5 + 1.0 = 2.5 seconds.
            var animTime = this.GetPresenter().StarAppearTime * star;
            // The flag is read when the timer fires, so a high-score value that arrives any time
            // before then still counts.
            Observable.Timer(TimeSpan.FromSeconds(animTime + PLAY_DELAY_TIME))
                .Where(x => isAnimation)
                .Subscribe(x => animator.enabled = true)
                .AddTo(gameObject);
        }
    }
}
