/*
 * Runs the start of the result screen. It logs a show event and an evaluation carrying the point
 * value of the presenter's star type. It then looks up that star type's result timeline,
 * subscribes to the timeline's behaviour stop, and plays it. When the timeline stops, the
 * presenter's OnFinishStarAnimation runs. Only Star1 to Star3 are in the map, so any other star
 * type throws at lookup. The star type is read twice, so the presenter must return the same value
 * both times for the listened-to timeline to be the one played.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using JalsaTia.SolnoNex.Presentation.Presenter;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvoraResult
{
    //====================================================================================================
    /// <summary>
    /// リザルトコントローラー
    /// </summary>
    //====================================================================================================
    public class Controller :
        Controller<
            Controller,
            PourLorvoraResultPresenter,
            PourLorvoraResultPresenter.Factory>
    {
        #region // CONSTANTS

        // スタータイプ別のタイムライン名
        private static readonly Dictionary<StarType, TimelineName.PourLorvoraResult> TIMELINE_NAME_MAP =
            new Dictionary<StarType, TimelineName.PourLorvoraResult>() {
                { StarType.Star1, TimelineName.PourLorvoraResult.ResultStar1 },
                { StarType.Star2, TimelineName.PourLorvoraResult.ResultStar2 },
                { StarType.Star3, TimelineName.PourLorvoraResult.ResultStar3 }};

        #endregion

        #region // UNITY CALLBACK METHODS

        // 開始時
        protected override void OnStart()
        {
            base.OnStart();

            // 画面表示の送信
            FirebaseAnalytics.Instance.LogEventShow("pour_lorvora_result");
            // 評価の送信
            FirebaseAnalytics.Instance.LogEventEvaluation("pour_lorvora_result", this.GetPresenter().GetStarType().GetPoint());

            // 星演出が終了したら
            this.GetPresenter()
                .GetPlayableDirector(TIMELINE_NAME_MAP[this.GetPresenter().GetStarType()])
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => {
                    // 星エフェクトの有効化
                    this.GetPresenter()
                        .OnFinishStarAnimation();
                });

            // タイムラインの再生
            this.GetPresenter()
                .GetPlayableDirector(TIMELINE_NAME_MAP[this.GetPresenter().GetStarType()])
                .Play();
        }

        #endregion
    }
}
