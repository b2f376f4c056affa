/*
 * Result screen start-up. OnStart logs the show event and an evaluation carrying the star type's
 * point value. It then picks the result timeline for the presenter's star type from
 * TIMELINE_NAME_MAP. The stop handler is subscribed before Play, so OnFinishStarAnimation runs
 * once that timeline stops.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruitResult
{
    public class Controller : Controller<Controller, DropFruitResultPresenter, DropFruitResultPresenter.Factory>
    {
        protected override void OnStart()
        {
            //達成画面を表示したときのロギング
            FirebaseAnalytics.Instance.LogEventShow("drop_fruit_result");
            // The evaluation value comes from GetPoint on the current star type.
            FirebaseAnalytics.Instance.LogEventEvaluation(
                "drop_fruit_result", Presenter.GetStarType().GetPoint());

            //星ふよふよ(完全に停止したら星エフェクト)
            this.GetPresenter().GetPlayableDirector(TIMELINE_NAME_MAP[Presenter.GetStarType()])
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => Presenter.OnFinishStarAnimation());

            //結果タイムライン（スターごと）
            this.GetPresenter().GetPlayableDirector(TIMELINE_NAME_MAP[Presenter.GetStarType()])
                .Play();
        }

        /// <summary>
        /// Only these three star types have a result timeline. Looking up any other value in
        /// OnStart throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<StarType, TimelineName.DropFruitResult> TIMELINE_NAME_MAP =
            new Dictionary<StarType, TimelineName.DropFruitResult>
            {
                {StarType.Star1, TimelineName.DropFruitResult.ResultStar1},
                {StarType.Star2, TimelineName.DropFruitResult.ResultStar2},
                {StarType.Star3, TimelineName.DropFruitResult.ResultStar3},
            };
    }
}
