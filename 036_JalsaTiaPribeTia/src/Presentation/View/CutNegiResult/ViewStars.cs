/*
 * Reveals as many stars as the first evaluation value, one every StarAppearTime seconds. Start
 * waits for that value, and Process then runs a repeating timer whose tick index picks the star to
 * start.
 */
using System;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.PribeTia.Presentation.View.CutNegiResult
{
    /// <summary>
    /// 星演出ビュー
    /// </summary>
    public class ViewStars : UIBehaviour, IView
    {
        /// <summary>
        /// 星
        /// </summary>
        [SerializeField] private ViewStar[] viewStars;

        protected override void Start()
        {
            base.Start();


            this.GetPresenter().OnEvaluationAsObservable()
                .Take(1)
                .Subscribe(x => Process(x))
                .AddTo(this);
        }

        /// <summary>
        /// 指定数分、星アニメーション再生
        /// </summary>
        /// <param name="takeCount">演出数</param>
        private void Process(int takeCount)
        {
            // 星の表示間隔
            var appearTime = this.GetPresenter().StarAppearTime;

            // The ticks 0, 1, 2… index viewStars, so the star count must not exceed the array
            // length. For example, 3 stars at 0.5 seconds appear at 0.5, 1.0 and 1.5 seconds.
            Observable.Timer(TimeSpan.FromSeconds(appearTime), TimeSpan.FromSeconds(appearTime))
                .Take(takeCount)
                .Subscribe(x => { viewStars[x].OnStart(); })
                .AddTo(gameObject);
        }
    }
}
