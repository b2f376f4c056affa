/*
 * Hides stars as the score drops. It watches the presenter's star changes and plays the HideStar2
 * timeline when the value becomes Star2 and HideStar1 when it becomes Star1. Any other star value
 * plays nothing. Both subscriptions end with this object.
 */
using System.Linq;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruit
{
    public class Stars : MonoBehaviour, CAFU.Core.Presentation.View.IView
    {
        #region public,protected and private methods

        private void Start()
        {
            //星の非表示化
            this.GetPresenter()
                .OnChangeStarAsObservable()
                .Where(x => x == StarType.Star2)
                .Subscribe(_ => this.GetPresenter().GetPlayableDirector(JalsaTia.SolnoNex.Domain.Enumerates.TimelineName.DropFruit.HideStar2).Play())
                .AddTo(this);
            // This separate subscription handles Star1. The two filters never match the same
            // value, so each change plays at most one timeline.
            this.GetPresenter()
                .OnChangeStarAsObservable()
                .Where(x => x == StarType.Star1)
                .Subscribe(_ => this.GetPresenter().GetPlayableDirector(JalsaTia.SolnoNex.Domain.Enumerates.TimelineName.DropFruit.HideStar1).Play())
                .AddTo(this);
        }

        #endregion
    }
}
