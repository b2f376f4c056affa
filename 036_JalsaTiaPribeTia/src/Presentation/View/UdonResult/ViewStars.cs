/*
 * Reveals the stars one at a time; the first evaluation received sets how many are shown.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.PribeTia.Presentation.View.UdonResult
{
    public class ViewStars : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField]
        private ViewStar[] viewStars;

        protected override void Start()
        {
            base.Start();
            this.GetPresenter().OnEvaluationAsObservable()
                .Take(1)
                .Subscribe(x => {
                    Process(x);
                })
                .AddTo(this);
        }

        private void Process(int takeCount)
        {
            var t = this.GetPresenter().StarAppearTime;
            // The first star is enabled after StarAppearTime, and each next star after another
            // StarAppearTime. The tick index 0, 1, 2 picks the star, and Take stops after
            // takeCount stars. Enabling a ViewStar lets its Start run and begin its fade.
            Observable.Timer(TimeSpan.FromSeconds(t), TimeSpan.FromSeconds(t))
                .Take(takeCount)
                .Subscribe(x =>{
                    this.viewStars[x].enabled = true;
                })
                .AddTo(this.gameObject);
        }
    }
}
