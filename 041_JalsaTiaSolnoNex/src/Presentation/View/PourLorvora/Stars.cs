/*
 * Plays a star's hide timeline when the presenter reports a star change. Reaching Star2 plays
 * HideStar2 and reaching Star1 plays HideStar1; any other star value does nothing. Both
 * subscriptions filter the same stream and end when this object is destroyed.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using UniRx;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Data.Entity;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvora
{
    //====================================================================================================
    /// <summary>
    /// スターのディレクターを管理するビュー
    /// </summary>
    //====================================================================================================
    public class Stars: MonoBehaviour, IView
    {
        #region // UNITY CALLBACK METHODS

        // 開始時
        void Start()
        {
            // スター2になったら第2スターを非表示
            this.GetPresenter()
                .OnChangeStarAsObservable()
                .Where(x => x == StarType.Star2)
                .Subscribe(_ => {
                    // This runs on every Star2 event, so a repeated Star2 plays HideStar2 again.
                    this.GetPresenter()
                        .GetPlayableDirector(TimelineName.PourLorvora.HideStar2)
                        .Play();
                })
                .AddTo(this);

            // スター1になったら第1スターを非表示
            this.GetPresenter()
                .OnChangeStarAsObservable()
                .Where(x => x == StarType.Star1)
                .Subscribe(_ => {
                    this.GetPresenter()
                        .GetPlayableDirector(TimelineName.PourLorvora.HideStar1)
                        .Play();
                })
                .AddTo(this);
        }

        #endregion
    }
}
